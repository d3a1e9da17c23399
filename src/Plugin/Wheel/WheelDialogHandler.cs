/*
 * Turns user input in the wheel dialog into edits of the shared WheelInput and keeps the wheel
 * model in step with them. OnDialogInputChanged sorts each event by its sender. It sends it to a
 * focused handler, then usually runs RunIntermediateRecalculation, which saves dialog values into
 * Input, recalculates the model and loads the result back into the dialog. Scene picks arrive in
 * OnObjectSelected, which reads the InputState, active index and id that OnSelectControlChanged
 * stored on WheelCommand when the pick began, and turns the pick into a binding or connection.
 * Gear and joint subcommands are started from buttons and report back through Exit handlers that
 * pass the created operation into OnObjectSelected and record it in SubCommands. The static
 * helpers at the end map shaft steps and connected-wheel hubs between indexes, ids and names, and
 * compute binding centre points in millimetres for Recalculate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Plugin.Key;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using static TFlex.Gears.Plugin.Machinery.GearingAndJointHelper;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Dialog handler for the wheel command. Wheel, Input, WheelDialog and WheelCommand are typed
    /// views over the base class's ProxyOperation, Dialog and Command, so they assume the base was
    /// built with a WheelOperation, a WheelDialog and a WheelCommand. Most handlers read the
    /// selected row from SelectionData or WheelCommand.IndexOfActiveEntity, and work only on step 0
    /// of that hub or rim.
    /// </summary>
    internal class WheelDialogHandler : BaseDialogHandler
    {
        /// <summary>
        /// These values are compared with ExternalOperation.TypeID and
        /// ParentInformation.JointObjectType to tell which kind of plugin operation was picked.
        /// IsExternalOperationAllowed accepts all eight of them. Both OnPluginObjectSelected
        /// overloads dispatch every one of them except WheelTypeId.
        /// </summary>
        private const int GearsTypeId = 1;
        private const int BevelGearsTypeId = 4;
        private const int WormGearTypeId = 5;
        private const int SplineJointsTypeId = 100;
        private const int KeyJointsTypeId = 101;
        /// <summary>
        /// WheelOperationTypeId and WheelTypeId are separate values. Only WheelOperationTypeId is
        /// routed to OnWheelSelected, while WheelTypeId is only accepted as an allowed operation.
        /// </summary>
        private const int WheelOperationTypeId = 102;
        private const int ShaftTypeId = 103;
        private const int WheelTypeId = 130;

        /// <summary>
        /// Holds the model data from the last Recalculate that got as far as its assignment. It
        /// stays null until then, and Recalculate reapplies the leading binding offset before
        /// calculating only once this holds a value.
        /// </summary>
        internal TFlex.Gears.Plugin.Connector.Wheel.WheelTypeModelData WheelModelData;

        /// <summary>
        /// Explicit cast of the base proxy operation, so it throws InvalidCastException if the
        /// handler was built with any other operation type.
        /// </summary>
        internal TFlex.Gears.Plugin.ProxyObjects.WheelOperation Wheel => (TFlex.Gears.Plugin.ProxyObjects.WheelOperation)ProxyOperation;

        /// <summary>
        /// Read through Wheel.Input on every access, so Input and Wheel.Input name the same object
        /// throughout this class and can be used interchangeably.
        /// </summary>
        internal WheelInput Input => Wheel.Input;
        /// <summary>
        /// Typed view of the base Dialog. Sender comparisons throughout the class go through its
        /// nested sub-dialogs, so they depend on those controls keeping the same instances for the
        /// dialog's lifetime.
        /// </summary>
        internal WheelDialog WheelDialog => (WheelDialog)Dialog;
        
        /// <summary>
        /// Typed view of the base Command. It holds the pick state shared between
        /// OnSelectControlChanged and OnObjectSelected: InputState, IndexOfActiveEntity,
        /// IdOfActiveEntity, and the current centre point used for binding offsets.
        /// </summary>
        public WheelCommand WheelCommand => (TFlex.Gears.Plugin.Wheel.WheelCommand)Command;

        /// <summary>
        /// Passed to WheelModelDataCalculation.Run in Recalculate. It is false when no command is
        /// attached.
        /// </summary>
        public bool InPreview => Command?.InPreview ?? false;

        /// <summary>
        /// Holds the gear or joint command most recently created or edited from a button. The Exit
        /// handlers cast this property, not their sender, so a later Create or Edit replaces the
        /// object they read.
        /// </summary>
        private PluginCommand PluginCommand { get; set; }

        /// <summary>
        /// Per-kind selection state: the active tab's element type, the selected row and id for
        /// hubs, rims, disks, spokes and slots, and ActivePosition, which says whether a start or
        /// end binding selector was touched last.
        /// </summary>
        internal SelectionData SelectionData { get; set; } = new SelectionData();

        /// <summary>
        /// Set to false only for the length of one LoadInput call in
        /// LoadInputWithoutRedrawingPreview, and set back to true right after it.
        /// </summary>
        public bool RedrawPreview { get; set; } = true;

        public bool IsDebug { get; } = new DebugOptions().IsDebugMode();

        /// <summary>
        /// Operations created by this handler's gear and joint subcommands. When a gear or command
        /// connection is cleared and its parent info is not engaged, only operations found in this
        /// list are deleted from the document, so operations picked from the existing model stay.
        /// </summary>
        private List<TFlex.Model.Model3D.ExternalOperation> SubCommands { get; set; } = new List<TFlex.Model.Model3D.ExternalOperation>();

        /// <summary>
        /// Fills the dialog from the stored input at start-up. SaveInput is skipped here, so only
        /// the recalculation and LoadInput run before any user interaction.
        /// </summary>
        internal WheelDialogHandler(BaseProxyCommand command, BaseProxyOperation proxyOperation, WheelDialog dialog, TFlex.Model.Document document) : base(command, proxyOperation, dialog, document)
        {
            RunIntermediateRecalculation(save: false, recalculate: true, load: true);
            // Only a top-level command installs the document change handler. For a subcommand it
            // is left as it was, and many calls below therefore reach it through the
            // null-conditional operator.
            var externalOperation = WheelCommand.ExternalOperation;
            if (IsSubcommand == false)
            {
                // The change handler is given the document and the command's own external
                // operation, which the button handlers later pass on to subcommands.
                Wheel.InitChangeHandler(document, externalOperation);
            }
        }

        /// <summary>
        /// Event handler for the wheel dialog's controls. It opens a change batch, then takes one
        /// of three routes. Scene selectors go to OnSelectControlChanged. The two make-leading
        /// toggles go to OnLeadingBindingPositionChanged. Any other sender is matched by runtime
        /// type to a focused handler. Each route ends by refreshing dialog pages and applying the
        /// batched document changes, so the document sees one batch per event.
        /// </summary>
        protected override void OnDialogInputChanged(object sender, EventArgs e)
        {
            // Opens the change batch. Each route below ends with ApplyChanges, except the slot
            // master list branch, which returns without applying.
            Wheel.DocumentChangeHandler?.BeginChanges();
            // The selectors that pick an edge, an LCS or a face in the scene. A change on any of
            // them means a pick has begun or objects were removed, and OnSelectControlChanged
            // tells these two cases apart from the event arguments.
            var isSimpleControlChanged = 
                sender == WheelDialog.GeneralSettingsDialog.WheelBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityEndBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.InnerHubFaceBindingGroup.CylinderOrConeFaceSelect ||
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.EntityEndBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.DiskDialog.DiskMainGeometryDialog.EntityBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.SpokesDialog.EntityBindingGroup.CircleEdgeOrLCSSelect;
            
            // Only the hub and rim start binding groups have a make-leading toggle, so only a
            // start binding can be promoted from the dialog.
            var isLeadingBindingPositionChanged =
                sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup.MakeBindingLeading ||
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.EntityStartBindingGroup.MakeBindingLeading;

            // Records which side of a hub or rim was touched last. OnTypeOfBindingWithGearChanged
            // and OnLeadingAxisSelectChanged later use SelectionData.ActivePosition to find the
            // binding to edit. Senders that are neither start nor end selectors leave the stored
            // side unchanged.
            if (sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.EntityStartBindingGroup.CircleEdgeOrLCSSelect)
            {
                SelectionData.ActivePosition = BindingPosition.Start;
            }

            if (sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityEndBindingGroup.CircleEdgeOrLCSSelect ||
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.EntityEndBindingGroup.CircleEdgeOrLCSSelect)
            {
                SelectionData.ActivePosition = BindingPosition.End;
            }

            // The gear and command selectors on the connection pages also start scene picks, so
            // they take the same route as the binding selectors.
            var isGearSelectControlChanged = sender == WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.ConnectedGearMasterGroup.GearFragmentSelect;
            var isCommandSelectControlChanged = sender == WheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.ConnectedCommandMasterGroup.CommandProxySelect;
            var isInitiateRecalculation = isSimpleControlChanged || isGearSelectControlChanged || isCommandSelectControlChanged;

            // This route does not call RunIntermediateRecalculation directly.
            // OnSelectControlChanged recalculates only when objects were removed. When a pick
            // begins it only arms InputState, and OnObjectSelected does the rest once the user
            // picks.
            if (isInitiateRecalculation)
            {
                OnSelectControlChanged(sender, e);
                // The positioning preview page is reloaded after either kind of selector change,
                // whether a pick was armed or a reference was cleared.
                WheelDialog.PositioningPreviewDialog.UpdateData(this);
                Wheel.DocumentChangeHandler?.ApplyChanges();
            }
            else if (isLeadingBindingPositionChanged)
            {
                // OnLeadingBindingPositionChanged already saves and recalculates, so this branch
                // only refreshes the model and preview pages before applying changes.
                OnLeadingBindingPositionChanged(sender);
                WheelDialog.ModelDialog.UpdateData(this);
                WheelDialog.PositioningPreviewDialog.UpdateData(this);
                Wheel.DocumentChangeHandler?.ApplyChanges();
            }
            else
            {
                // Senders are matched by runtime type, and the first matching case wins, so a
                // control deriving from several listed types is handled by the earliest one. Cases
                // that return apply changes themselves. Cases that break, and senders matching no
                // case, fall through to the shared tail below.
                switch (sender)
                {
                    // Switching tabs changes which element kind the list, button and toggle
                    // handlers work on, so ActiveElementType is updated before the save and
                    // recalculation.
                    case TabControl tabControl:
                        OnActiveElementChanged();
                        RunIntermediateRecalculation();
                        WheelDialog.PositioningPreviewDialog.UpdateData(this);
                        Wheel.DocumentChangeHandler.ApplyChanges();
                        return;
                    case TFlex.Dialogs.SimpleListControl simpleListControl:
                        // The slot master element list only records the chosen row on the slot
                        // dialog. It is saved and recalculated but neither refreshes the preview
                        // nor applies document changes.
                        if (simpleListControl == WheelDialog.EditGeometryDialog.SlotDialog.SlotMainGeometryDialog
                            .MasterElementsList)
                        {
                            OnMasterElementChanged(simpleListControl);
                            RunIntermediateRecalculation();
                        }
                        else
                        {
                            // Other lists either change the selected row or insert and delete rows
                            // through their standard buttons. OnElementListChanges handles both
                            // kinds of event.
                            OnElementListChanges(e);
                            RunIntermediateRecalculation();
                            WheelDialog.PositioningPreviewDialog.UpdateData(this);
                            Wheel.DocumentChangeHandler?.ApplyChanges();
                        }

                        return;
                    case TFlex.Dialogs.ObjectSelectControl objectSelectControl:
                        // The hub start and end object selectors clear that side's reference and
                        // binding. The model is then recalculated before both pages reload from
                        // the result.
                        OnButtonPressed(objectSelectControl);
                        RunIntermediateRecalculation();
                        WheelDialog.ModelDialog.UpdateData(this);
                        WheelDialog.PositioningPreviewDialog.UpdateData(this);
                        Wheel.DocumentChangeHandler?.ApplyChanges();
                        return;
                    case ObjectSelectControlButton objectSelectControlButton:
                        // The create buttons start gear or joint subcommands. The created
                        // operation is handled later in GearCommand_Exit or ConnectedCommand_Exit
                        // when that subcommand raises Exit.
                        OnButtonPressed(objectSelectControlButton);
                        RunIntermediateRecalculation();
                        WheelDialog.ModelDialog.UpdateData(this);
                        WheelDialog.PositioningPreviewDialog.UpdateData(this);
                        Wheel.DocumentChangeHandler.ApplyChanges();
                        return;
                    case ButtonControl buttonControl:
                        // No recalculation here, because each matched branch of
                        // OnButtonPressed(ButtonControl) runs its own before the pages reload.
                        OnButtonPressed(buttonControl);
                        WheelDialog.ModelDialog.UpdateData(this);
                        WheelDialog.PositioningPreviewDialog.UpdateData(this);
                        Wheel.DocumentChangeHandler?.ApplyChanges();
                        return;
                    case PositioningMasterPartSelect shaftPartSelect:
                        // A step picked from a positioning master list may belong to a shaft or to
                        // another wheel, so both handlers run. OnWheelPartChanged does nothing
                        // unless the connection is a ConnectedWheel.
                        OnShaftPartChanged(shaftPartSelect);
                        OnWheelPartChanged(shaftPartSelect);
                        RunIntermediateRecalculation();
                        Wheel.DocumentChangeHandler?.ApplyChanges();
                        return;
                    case EntityBindingSelect entityBindingSelect:
                        // Stores the chosen binding option on the hub's start or end positioning
                        // connection, after which the model is recalculated and both pages reload.
                        OnShaftBindingChanged(entityBindingSelect);
                        RunIntermediateRecalculation();
                        WheelDialog.ModelDialog.UpdateData(this);
                        WheelDialog.PositioningPreviewDialog.UpdateData(this);
                        Wheel.DocumentChangeHandler.ApplyChanges();
                        return;
                    case TypeOfBindingWithGearSelect typeOfBindingWithGearSelect:
                        // After the rim's relation to its gear changes, the model is recalculated
                        // and both pages reload, so the rim offset field and the binding list show
                        // the new state.
                        OnTypeOfBindingWithGearChanged(typeOfBindingWithGearSelect);
                        RunIntermediateRecalculation();
                        WheelDialog.ModelDialog.UpdateData(this);
                        WheelDialog.PositioningPreviewDialog.UpdateData(this);
                        Wheel.DocumentChangeHandler.ApplyChanges();
                        return;
                    case LeadingAxisSelect leadingAxisSelect:
                        // Cases from here on only edit Input and then break. The shared tail below
                        // reapplies the leading offset, recalculates and applies changes for them.
                        OnLeadingAxisSelectChanged(leadingAxisSelect);
                        break;
                    case CylindricalGearEntitySelect cylindricalEntitySelect:
                        // Each gear-member selector acts only when the selected rim's start
                        // binding points to a pair of the matching kind and the rim is not in
                        // MoveGearToWheel mode.
                        OnCylindricalEntitySelectChanged(cylindricalEntitySelect);
                        break;
                    case BevelGearEntitySelect bevelGearEntitySelect:
                        OnBevelEntitySelectChanged(bevelGearEntitySelect);
                        break;
                    case WormGearEntitySelect wormGearEntitySelect:
                        OnWormEntitySelectChanged(wormGearEntitySelect);
                        break;
                    case TypeOfDiskConnectionToEntitySelect typeOfDiskConnectionToEntitySelect:
                        // Writes the disk's connection type for the hub or rim side, range-checked
                        // against the per-disk list.
                        OnTypeOfDiskConnectionToEntitySelectChanged(typeOfDiskConnectionToEntitySelect);
                        break;
                    case WheelPartEnumerableSelectControl wheelPartEnumerableSelectControl:
                        // Writes which hub or rim the selected disk connects to.
                        OnDiskConnectionToEntityIndexChanged(wheelPartEnumerableSelectControl);
                        break;
                    case TFlex.Dialogs.ToggleControl toggleControl:
                        // Handles the disk left-rib toggle and the rim compound toggle; other
                        // toggles only reach the shared tail.
                        OnToggleSwitchChanged(toggleControl);
                        break;
                }

                // Shared tail for the cases that break and for any sender no case matched, such as
                // numeric fields. The leading binding offset is reapplied before the
                // save-recalculate-load cycle runs.
                SetLeadingBindingZeroOffset();
                RunIntermediateRecalculation();
                Wheel.DocumentChangeHandler?.ApplyChanges();
            }
        }

        /// <summary>
        /// Accessor for the typed dialog, for callers outside this handler.
        /// </summary>
        public WheelDialog GetWheelDialog()
        {
            return WheelDialog;
        }
        /// <summary>
        /// Applies a step chosen in a positioning master list to the selected hub's start or end
        /// connection. It stores the list index on the connection and, when the index lies inside
        /// the parent's step list, converts it to the step's Id and stores that as the parent's
        /// SelectedId. It then regenerates the connection data and reapplies the leading offset. An
        /// index past the end returns right after the index is stored, so neither the regeneration
        /// nor the offset update happens.
        /// </summary>
        private void OnShaftPartChanged(PositioningMasterPartSelect shaftPartSelect)
        {
            // List position chosen by the user; it is stored as is and only translated to a step
            // id further down.
            var selectedStepIndex = shaftPartSelect.SelectedIndex;
            // Taken from the hub selection, because positioning masters are stored per hub.
            var rimIndex = SelectionData.Hub.SelectedElementIndex;
            // Only step 0 of each hub has positioning connections in this handler.
            var stepIndex = 0;

            // Tells whether this list belongs to the start or the end side of the hub.
            var positioningStepBinding = shaftPartSelect.ShaftStepBinding;
            var shaftStepId = -1;
            switch (positioningStepBinding)
            {
                case PositioningStepBinding.StepStart:
                    Input.Hub.ConnectedToStartPositioningMasters.Get(rimIndex, stepIndex);
                    var shaftStart = Input.Hub.ConnectedToStartPositioningMasters.Get(rimIndex, stepIndex);
                    shaftStart.SelectedIndex = selectedStepIndex;
                    // Guards the ElementAt below. For example, SelectedIndex 3 with three steps
                    // gives Count 3 <= 3 and returns before reading a fourth step.
                    if (Input.GetHubCreationInfo(BindingPosition.Start, rimIndex, stepIndex).PositioningMasterParent.Steps.Count <= selectedStepIndex)
                    {
                        return;
                    }
                    // The list index is translated to the step's Id, which is what
                    // PositioningMasterParent.SelectedId holds.
                    shaftStepId = Input.Hub.HubStartCreationInfos.Get(rimIndex, stepIndex).PositioningMasterParent.Steps.ElementAt(selectedStepIndex).Id;
                    Input.Hub.HubStartCreationInfos.Get(rimIndex, stepIndex).PositioningMasterParent.SelectedId = shaftStepId;
                    break;
                case PositioningStepBinding.StepEnd:
                    // The end side mirrors the start side but reads HubEndCreationInfos for both
                    // the bounds check and the write.
                    var shaftEnd = Input.Hub.ConnectedToEndPositioningMasters.Get(rimIndex, stepIndex);
                    shaftEnd.SelectedIndex = selectedStepIndex;
                    if (Input.Hub.HubEndCreationInfos.Get(rimIndex, stepIndex).PositioningMasterParent.Steps.Count <= selectedStepIndex)
                    {
                        return;
                    }
                    shaftStepId = Input.Hub.HubEndCreationInfos.Get(rimIndex, stepIndex).PositioningMasterParent.Steps.ElementAt(selectedStepIndex).Id;
                    Input.Hub.HubEndCreationInfos.Get(rimIndex, stepIndex).PositioningMasterParent.SelectedId = shaftStepId;
                    break;
            }

            // Regenerates the connection data for this hub's step 0 from the new selection, then
            // spreads the leading binding's X offset over the input again.
            WheelGenerator.UpdatePositioningMasterConnectionData(Wheel, Document, rimIndex, stepIndex);
            SetLeadingBindingZeroOffset();
        }

        /// <summary>
        /// Counterpart of OnShaftPartChanged for a hub positioned on another wheel. It records the
        /// chosen row on the connection and rebinds it to the connected wheel's hub fragment LCS at
        /// that row. It returns false when nothing is selected or the connection is not a
        /// ConnectedWheel, and true after updating. OnDialogInputChanged ignores the result.
        /// </summary>
        private bool OnWheelPartChanged(PositioningMasterPartSelect shaftPartSelect)
        {
            var selectedStepIndex = shaftPartSelect.SelectedIndex;
            // -1 is the list's no-selection value; nothing is changed then.
            if (selectedStepIndex == -1)
            {
                return false;
            }
            // Taken from the hub selection, like the index in OnShaftPartChanged.
            var hubIndex = SelectionData.Hub.SelectedElementIndex;
            var stepIndex = 0;

            var positioningStepBinding = shaftPartSelect.ShaftStepBinding;
            var connectedWheel = default(ConnectedWheel);
            switch (positioningStepBinding)
            {
                case PositioningStepBinding.StepStart:
                    // The as-cast yields null for a shaft connection, which ends this handler so
                    // that only OnShaftPartChanged acts on shafts.
                    connectedWheel = Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex) as ConnectedWheel;
                    if (connectedWheel == null)
                    {
                        return false;
                    }

                    // Resolves the connected wheel's proxy from the stored object id. Its
                    // HubFragmentLCSArray is indexed by the chosen row and step 0, so choosing row
                    // 2 binds to that wheel's fragment LCS at (2, 0).
                    var connectedPluginStart = (Document.GetObjectById((ObjectId)connectedWheel.Id) as TFlex.Model.Model3D.ExternalOperation).ConstObject as TFlex.Gears.Plugin.ProxyObjects.WheelOperation;
                    Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex).SelectedIndex = selectedStepIndex;
                    connectedWheel.BindingLCSId = connectedPluginStart.HubFragmentLCSArray.GetValue(selectedStepIndex, stepIndex).ObjectId;
                    break;
                case PositioningStepBinding.StepEnd:
                    connectedWheel = Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex) as ConnectedWheel;
                    if (connectedWheel == null)
                    {
                        return false;
                    }

                    var connectedPluginEnd = (Document.GetObjectById((ObjectId)connectedWheel.Id) as TFlex.Model.Model3D.ExternalOperation).ConstObject as TFlex.Gears.Plugin.ProxyObjects.WheelOperation;
                    Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex).SelectedIndex = selectedStepIndex;
                    connectedWheel.BindingLCSId = connectedPluginEnd.HubFragmentLCSArray.GetValue(selectedStepIndex, stepIndex).ObjectId;
                    break;
            }

            // Regenerates the connection data with the new binding LCS and reapplies the leading
            // offset, as the shaft variant does.
            WheelGenerator.UpdatePositioningMasterConnectionData(Wheel, Document, hubIndex, stepIndex);
            SetLeadingBindingZeroOffset();

            return true;
        }

        /// <summary>
        /// Stores the selected binding option on the start or end positioning connection of the
        /// selected hub. IsEntityShaft decides whether it goes into StepBindingOptions or
        /// HubBindingOptions. The connection data is regenerated afterwards.
        /// </summary>
        private void OnShaftBindingChanged(EntityBindingSelect entityBindingSelect)
        {
            var rimIndex = SelectionData.Hub.SelectedElementIndex;
            var stepIndex = 0;

            // Tells whether this selector edits the shaft-step option or the hub option of the
            // connection.
            var isEntityShaft = entityBindingSelect.IsEntityShaft;

            var connectedPluginEntity = default(ConnectedPluginEntity);
            switch (entityBindingSelect.ShaftStepBinding)
            {
                case PositioningStepBinding.StepStart:
                    connectedPluginEntity = Input.Hub.ConnectedToStartPositioningMasters.Get(rimIndex, stepIndex);
                    break;
                case PositioningStepBinding.StepEnd:
                    connectedPluginEntity = Input.Hub.ConnectedToEndPositioningMasters.Get(rimIndex, stepIndex);
                    break;
            }
            if (isEntityShaft)
            {
                connectedPluginEntity.StepBindingOptions = entityBindingSelect.SelectedEnum;
            }
            else
            {
                connectedPluginEntity.HubBindingOptions = entityBindingSelect.SelectedEnum;
            }

            // Regenerates the connection data for this hub's step 0 so the new option takes effect
            // at the next recalculation.
            WheelGenerator.UpdatePositioningMasterConnectionData(Wheel, Document, rimIndex, stepIndex);
        }

        /// <summary>
        /// Changes how the selected rim relates to its connected gear. For MoveWheelToGear it
        /// builds a fresh binding from the rim to the gear member's LCS and adds it. Any other
        /// choice removes the rim's binding at the active position. If that binding was leading it
        /// is first made trailing, and its DistanceToPermanentBinding is copied into the rim's X
        /// offset before deletion.
        /// </summary>
        private void OnTypeOfBindingWithGearChanged(TypeOfBindingWithGearSelect typeOfBindingWithGearSelect)
        {
            // Rim row from the rim selection; only step 0 of the rim is used.
            var rimIndex = SelectionData.Rim.SelectedElementIndex;
            var stepIndex = 0;
            var rimId = Input.Rim.IDs[rimIndex];
            // Start or end side last touched, used to find the binding to remove.
            var activePosition = SelectionData.ActivePosition;

            // With no gear operation on this rim there is nothing to bind to, so the selection is
            // ignored.
            var gearExternalOperation = Wheel.GetGearExternalOperation(Document, rimIndex, stepIndex);
            if (gearExternalOperation == null)
            {
                return;
            }

            // Builds the rim-to-gear binding. The leading centre and direction are captured before
            // AddBinding, so the rim's BindingOffsetsX is measured against the leading binding as
            // it was before this one was added.
            void RestartCommand()
            {
                var leadingBindingCenterPoint = Input.Model.BindingMaster.GetLeadingBindingCenterPoint();
                var leadingBindingDirection = Input.Model.BindingMaster.GetLeadingBindingDirection();
                // EntityIndexes holds 0 or 1 for the rim, as set by SetConnectedEntityIndex, and
                // GetBindingLCSFromObject uses it to choose the pair's first or second member LCS.
                var currentPointsLCS = GetBindingLCSFromObject(gearExternalOperation, Input.Rim.EntityIndexes.Get(rimIndex, stepIndex));
                // OffsetFromWheelOrigin and OffsetX both take the rim's current X offset.
                // OffsetAlongLeadingAxis comes from GetGearOffset, which also recalculates the rim
                // input from the gear before returning.
                var wheelBinding = new WheelBinding()
                {
                    ObjectId = gearExternalOperation.GetObjectId(),
                    LCSId = currentPointsLCS.GetObjectId(),
                    Owner = WheelEntity.Rim,
                    OwnerIndex = rimIndex,
                    OwnerId = Input.Rim.IDs[rimIndex],
                    OffsetFromWheelOrigin = Input.Rim.OffsetsX.Parameters[rimIndex].Value,
                    OffsetX = Input.Rim.OffsetsX.Parameters[rimIndex].Value,
                    OffsetAlongLeadingAxis = GetGearOffset(gearExternalOperation, rimIndex, stepIndex)
                    };

                // gearExternalOperation is a non-null ExternalOperation here, so IsBindingToGear
                // is true and the axes and reversal flags always come from the gear helpers.
                if (IsBindingToGear(gearExternalOperation))
                {
                    wheelBinding.LeadingAxis = GetGearLeadingAxis(gearExternalOperation, Input.Rim.EntityIndexes.Get(rimIndex, stepIndex));
                    wheelBinding.IsLeadingAxisReversed = GetIfGearLeadingAxisReversed(gearExternalOperation, Input.Rim.EntityIndexes.Get(rimIndex, stepIndex));
                    wheelBinding.ZeroAngleAxis = GetZeroAngleAxis(gearExternalOperation, Input.Rim.EntityIndexes.Get(rimIndex, stepIndex));
                    wheelBinding.IsZeroAngleAxisReversed = GetIfZeroAngleAxisReversed(gearExternalOperation, Input.Rim.EntityIndexes.Get(rimIndex, stepIndex));

                    Input.Model.LeadingAxis = wheelBinding.LeadingAxis;
                }

                // The binding is updated against the document before it is registered with the
                // binding master.
                wheelBinding.Update(Document);
                Input.Model.BindingMaster.AddBinding(wheelBinding);
                    
                // Stores the distance from WheelCommand.currentCenterPoint to the leading binding
                // centre, measured along the captured leading direction, as this rim's binding
                // offset.
                Input.Rim.BindingOffsetsX.Parameters.ElementAt(rimIndex).Set(
                    WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(
                        WheelCommand.currentCenterPoint,
                        leadingBindingCenterPoint,
                        leadingBindingDirection));
            }
            switch (typeOfBindingWithGearSelect.SelectedEnum)
            {
                case TypeOfBindingWithGear.MoveWheelToGear:
                    RestartCommand();
                    break;
                default:
                    // Any choice other than MoveWheelToGear drops the rim's binding at the active
                    // position, if one exists.
                    var bindingAddress = Input.Model.BindingMaster
                        .GetBindingAddressByItemData(WheelEntity.Rim, rimId, activePosition);

                    if (bindingAddress != null)
                    {
                        // A leading binding is first made trailing. The model is then
                        // recalculated, the pages reloaded and changes applied, before its
                        // distance is copied and the binding deleted.
                        if (bindingAddress.IsLeadingBinding)
                        {
                            Wheel.Input.Model.BindingMaster
                                .MakeBindingTrailing(WheelEntity.Rim, rimId, activePosition);
                            RunIntermediateRecalculation();
                            WheelDialog.ModelDialog.UpdateData(this);
                            WheelDialog.PositioningPreviewDialog.UpdateData(this);
                            Wheel.DocumentChangeHandler.ApplyChanges();
                            // Runs against whichever binding leads after the demotion; with none
                            // it returns without changes.
                            SetLeadingBindingZeroOffset();
                        }

                        var wheelBinding = Input.Model.BindingMaster
                            .GetBindingByItemData(WheelEntity.Rim, rimId, activePosition);
                        // Copies the binding's DistanceToPermanentBinding into the rim's X offset
                        // and pushes that value to the offset field, so the offset is in Input and
                        // in the dialog before the binding is deleted below.
                        Input.Rim.OffsetsX.Parameters[rimIndex].Set(wheelBinding.DistanceToPermanentBinding);
                        WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.OffsetXNumeric
                            .UpdateData(Input.Rim.OffsetsX.GetParameter(rimIndex), false, true);
                        // The address is fetched again after the possible demotion and
                        // recalculation instead of reusing the one read before them.
                        bindingAddress = Input.Model.BindingMaster
                            .GetBindingAddressByItemData(WheelEntity.Rim, rimId, activePosition);
                        Input.Model.BindingMaster.DeleteBinding(bindingAddress);
                    }

                    break;
            }
        }

        /// <summary>
        /// Sets the leading axis on the binding of the selected hub or rim at the active position.
        /// The defaults stand for any other tab: entity Hub with id -1, so the lookup is made with
        /// id -1 and nothing changes when it finds no binding.
        /// </summary>
        private void OnLeadingAxisSelectChanged(LeadingAxisSelect leadingAxisSelect)
        {
            var activeElementType = SelectionData.ActiveElementType;
            var activePosition = SelectionData.ActivePosition;
            var entity = WheelEntity.Hub;
            var entityIndex = -1;
            var entityId = -1;
            if (activeElementType == ActiveElementType.Hub)
            {
                entity = WheelEntity.Hub;
                entityIndex = SelectionData.Hub.SelectedElementIndex;
                entityId = Wheel.Input.Hub.IDs[entityIndex];
            }

            if (activeElementType == ActiveElementType.Rim)
            {
                entity = WheelEntity.Rim;
                entityIndex = SelectionData.Rim.SelectedElementIndex;
                entityId = Wheel.Input.Rim.IDs[entityIndex];
            }

            var binding = Wheel.Input.Model.BindingMaster.GetBindingByItemData(entity, entityId, activePosition);
            if (binding != null)
            {
                binding.LeadingAxis = leadingAxisSelect.SelectedEnum;
            }
        }

        /// <summary>
        /// Switches a rim bound to a cylindrical gear pair between its two members. It acts only
        /// when the rim's start binding points to a GearPair operation and the rim is not in
        /// MoveGearToWheel mode. It queues the current proxies for deletion, stores the new member
        /// and recalculates the rim input from the gear. It then retargets the existing binding to
        /// the chosen member's LCS, recomputes the binding offset and saves input.
        /// </summary>
        private void OnCylindricalEntitySelectChanged(CylindricalGearEntitySelect cylindricalGearEntitySelect)
        {
            var rimIndex = SelectionData.Rim.SelectedElementIndex;
            var rimId = Input.Rim.IDs[rimIndex];
            var stepIndex = 0;

            var gearExternalOperation = default(TFlex.Model.Model3D.ExternalOperation);
            // Only the start binding is consulted; a rim without one is left unchanged.
            var binding =
                Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, BindingPosition.Start);
            if (binding == null)
            {
                return;
            }

            // The binding's stored ObjectId is resolved back to the gear operation. A missing or
            // non-operation object ends the handler.
            gearExternalOperation = Document.GetObjectById(binding.ObjectId) as TFlex.Model.Model3D.ExternalOperation;
            if (gearExternalOperation == null)
            {
                return;
            }

            if ((gearExternalOperation?.ConstObject is GearPair) == false)
            {
                return;
            }

            if (Input.Rim.TypeOfBindingWithGears.Get(rimIndex, stepIndex) ==
                TypeOfBindingWithGear.MoveGearToWheel)
            {
                return;
            }
            else
            {
                // Удаление прокси-объектов
                var inputForDeletion =
                    new WheelPartModificationInput(Wheel, ActiveElementType.Rim, WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow, stepIndex, Document);
                // The proxies built for the current rim row are queued for deletion before the rim
                // input is rebuilt for the other member.
                Wheel.Input.AddProxiesToDelete(inputForDeletion);

                // Any enum value other than 0 maps to 1. GetBindingLCSFromObject takes the same 0
                // or 1 to choose the pair's PinionBaseLSC or GearBaseLSC.
                var cylindricalEntity = (int)cylindricalGearEntitySelect.SelectedEnum == 0 ? 0 : 1;

                Input.Rim.CylindricalGearEntities.Set(rimIndex, stepIndex,
                    (cylindricalEntity == 0) ? CylindricalGearEntity.Pinion : CylindricalGearEntity.Wheel);
                // Rebuilds the rim's input from the gear pair for the chosen member code.
                new WheelPartModificationInput()
                    .RecalculateGearInput(gearExternalOperation, Wheel, cylindricalEntity, WheelCommand.IndexOfActiveEntity, stepIndex);

                // Пересоздание привязки колеса к зубчатому колесу
                var currentPointsLCS = GetBindingLCSFromObject(gearExternalOperation, cylindricalEntity);
                // The existing binding object is retargeted in place instead of being removed and
                // added again, so it stays at the same place in the binding master.
                binding.LCSId = currentPointsLCS.GetObjectId();
                binding.OffsetFromWheelOrigin = Input.Rim.LeadingOffsetX.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                // The axial offset is reset to 0, the same value GetGearOffset returns for a
                // GearPair.
                binding.OffsetAlongLeadingAxis = 0;
                binding.Update(Document);
                // The leading centre is read after the retargeted binding was updated, so if this
                // binding is the leading one the distance is measured from its new position.
                var leadingBindingCenterPoint = Input.Model.BindingMaster.GetLeadingBindingCenterPoint();
                var leadingBindingDirection = Input.Model.BindingMaster.GetLeadingBindingDirection();
                Input.Rim.BindingOffsetsX.Parameters.ElementAt(WheelCommand.IndexOfActiveEntity).Set(
                    WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(WheelCommand.currentCenterPoint, leadingBindingCenterPoint, leadingBindingDirection));
                Input.Rim.GearEntityIds.Set(rimIndex, stepIndex, 0);
                // Writes dialog values back to Input. OnDialogInputChanged then runs its shared
                // tail, which recalculates and applies changes.
                SaveInput();
            }
        }

        /// <summary>
        /// Same flow as OnCylindricalEntitySelectChanged, for bevel pairs. There are two
        /// differences: the input is loaded into the dialog right after the bevel recalculation,
        /// and the binding keeps an axial offset equal to the rim's LeadingOffsetX, as
        /// GetGearOffset returns for a BevelGearPair.
        /// </summary>
        private void OnBevelEntitySelectChanged(BevelGearEntitySelect bevelGearEntitySelect)
        {
            var rimIndex = SelectionData.Rim.SelectedElementIndex;
            var rimId = Input.Rim.IDs[rimIndex];
            var stepIndex = 0;

            var gearExternalOperation = default(TFlex.Model.Model3D.ExternalOperation);
            var binding =
                Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, BindingPosition.Start);
            if (binding == null)
            {
                return;
            }

            gearExternalOperation = Document.GetObjectById(binding.ObjectId) as TFlex.Model.Model3D.ExternalOperation;
            if (gearExternalOperation == null)
            {
                return;
            }

            if ((gearExternalOperation?.ConstObject is BevelGearPair) == false)
            {
                return;
            }

            if (Input.Rim.TypeOfBindingWithGears.Get(rimIndex, stepIndex) ==
                TypeOfBindingWithGear.MoveGearToWheel)
            {
                return;
            }
            else
            {
                // Удаление прокси-объектов
                var inputForDeletion =
                    new WheelPartModificationInput(Wheel, ActiveElementType.Rim, WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow, stepIndex, Document);
                // Proxies generated for the old member are queued for deletion before the member
                // changes.
                Wheel.Input.AddProxiesToDelete(inputForDeletion);

                // The first enum value gives code 0 and any other gives 1, matching the
                // pinion-or-wheel choice stored next.
                var bevelGearEntity = (int)bevelGearEntitySelect.SelectedEnum == 0 ? 0 : 1;

                Input.Rim.BevelGearEntities.Set(rimIndex, stepIndex,
                    (bevelGearEntity == 0)
                        ? BevelGearEntity.Pinion
                        : BevelGearEntity.Wheel);
                // This recalculation is given the document, unlike the cylindrical and worm calls,
                // and its last flag is false.
                new WheelPartModificationInput(Document)
                    .RecalculateBevelGearInput(gearExternalOperation, Wheel, bevelGearEntity, WheelCommand.IndexOfActiveEntity, stepIndex, false);
                // Shows the recalculated bevel input in the dialog before the binding is rebuilt.
                LoadInput();

                // Пересоздание привязки колеса к зубчатому колесу
                var gearOffset = Input.Rim.LeadingOffsetX.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                var currentPointsLCS = GetBindingLCSFromObject(gearExternalOperation, bevelGearEntity);
                // Bevel members bind at their pitch cone tip LCS, chosen by the 0 or 1 code.
                binding.LCSId = currentPointsLCS.GetObjectId();
                binding.OffsetFromWheelOrigin = Input.Rim.LeadingOffsetX.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                binding.OffsetAlongLeadingAxis = gearOffset;
                binding.Update(Document);
                var leadingBindingCenterPoint = Input.Model.BindingMaster.GetLeadingBindingCenterPoint();
                var leadingBindingDirection = Input.Model.BindingMaster.GetLeadingBindingDirection();
                // Offset from the binding centre to the leading centre, measured after the
                // retargeted binding was updated.
                Input.Rim.BindingOffsetsX.Parameters.ElementAt(WheelCommand.IndexOfActiveEntity).Set(
                    WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(WheelCommand.currentCenterPoint, leadingBindingCenterPoint, leadingBindingDirection));
                Input.Rim.GearEntityIds.Set(rimIndex, stepIndex, 0);
                SaveInput();
            }
        }


        /// <summary>
        /// Same flow for worm pairs: code 0 stores WormGearEntity.Worm and 1 stores
        /// WormGearEntity.Wheel. The binding is retargeted to the worm or wheel base LCS, and its
        /// axial offset is set to 0.
        /// </summary>
        private void OnWormEntitySelectChanged(WormGearEntitySelect wormGearEntitySelect)
        {
            var rimIndex = SelectionData.Rim.SelectedElementIndex;
            var rimId = Input.Rim.IDs[rimIndex];
            var stepIndex = 0;

            var gearExternalOperation = default(TFlex.Model.Model3D.ExternalOperation);
            var binding =
                Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, BindingPosition.Start);
            if (binding == null)
            {
                return;
            }

            gearExternalOperation = Document.GetObjectById(binding.ObjectId) as TFlex.Model.Model3D.ExternalOperation;
            if (gearExternalOperation == null)
            {
                return;
            }

            if ((gearExternalOperation?.ConstObject is TFlex.Gears.Plugin.Worm.WormGearPair) == false)
            {
                return;
            }

            if (Input.Rim.TypeOfBindingWithGears.Get(rimIndex, stepIndex) ==
                TypeOfBindingWithGear.MoveGearToWheel)
            {
                return;
            }
            else
            {
                // Удаление прокси-объектов
                var gearInputForDeletion =
                    new WheelPartModificationInput(Wheel, ActiveElementType.Rim, WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow, stepIndex, Document);
                // Proxies of the current rim row are queued for deletion before the worm member
                // changes.
                Wheel.Input.AddProxiesToDelete(gearInputForDeletion);
                
                var wormEntity = (int)wormGearEntitySelect.SelectedEnum == 0 ? 0 : 1;

                Input.Rim.WormGearEntities.Set(rimIndex, stepIndex,
                    (wormEntity == 0)
                        ? WormGearEntity.Worm
                        : WormGearEntity.Wheel);
                // Rebuilds the rim input from the worm pair for the chosen member, with the last
                // flag false as in the bevel case.
                new WheelPartModificationInput()
                    .RecalculateWormGearInput(gearExternalOperation, Wheel, wormEntity, WheelCommand.IndexOfActiveEntity, stepIndex, false);

                // Пересоздание привязки колеса к зубчатому колесу
                var currentPointsLCS = GetBindingLCSFromObject(gearExternalOperation, wormEntity);
                // The same binding object is kept and pointed at the chosen member's base LCS.
                binding.LCSId = currentPointsLCS.GetObjectId();
                binding.OffsetFromWheelOrigin = Input.Rim.LeadingOffsetX.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                binding.OffsetAlongLeadingAxis = 0;
                binding.Update(Document);
                var leadingBindingCenterPoint = Input.Model.BindingMaster.GetLeadingBindingCenterPoint();
                var leadingBindingDirection = Input.Model.BindingMaster.GetLeadingBindingDirection();
                // The binding offset is measured against the leading binding after this binding
                // was updated.
                Input.Rim.BindingOffsetsX.Parameters.ElementAt(WheelCommand.IndexOfActiveEntity).Set(
                    WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(WheelCommand.currentCenterPoint, leadingBindingCenterPoint, leadingBindingDirection));
                Input.Rim.GearEntityIds.Set(rimIndex, stepIndex, 0);
                SaveInput();
            }
        }
        
        /// <summary>
        /// Stores the chosen connection type for the selected disk, on the hub side or the rim side
        /// depending on the selector. The Count and range checks skip the write when the per-disk
        /// list is empty or the disk index lies outside it.
        /// </summary>
        private void OnTypeOfDiskConnectionToEntitySelectChanged(TypeOfDiskConnectionToEntitySelect typeOfDiskConnectionToEntitySelect)
        {
            // The disk row comes from the disk selection, whichever tab is showing.
            var diskIndex = SelectionData.Disk.SelectedElementIndex;

            if (typeOfDiskConnectionToEntitySelect.WheelPart == WheelPart.Hub && Input.Disk.TypeOfDiskConnectionToHubs.Count != 0 && diskIndex.InRange(0, Input.Disk.TypeOfDiskConnectionToHubs.Count))
            {
                Input.Disk.TypeOfDiskConnectionToHubs[diskIndex] = typeOfDiskConnectionToEntitySelect.SelectedEnum;
            }
            if (typeOfDiskConnectionToEntitySelect.WheelPart == WheelPart.Rim && Input.Disk.TypeOfDiskConnectionToRims.Count != 0 && diskIndex.InRange(0, Input.Disk.TypeOfDiskConnectionToRims.Count))
            {
                 Input.Disk.TypeOfDiskConnectionToRims[diskIndex] = typeOfDiskConnectionToEntitySelect.SelectedEnum;
            }
        }
        
        /// <summary>
        /// Stores, for the selected disk, what Input.Hub.GetIndexById or Input.Rim.GetIndexById
        /// returns for the control's selected index, depending on which part the selector belongs
        /// to.
        /// </summary>
        private void OnDiskConnectionToEntityIndexChanged(WheelPartEnumerableSelectControl selectControl)
        {
            var diskIndex = SelectionData.Disk.SelectedElementIndex;
            if (selectControl.WheelPart == WheelPart.Hub)
            {
                Input.Disk.ConnectedHubIds[diskIndex] = Input.Hub.GetIndexById(selectControl.SelectedIndex);
            }

            if (selectControl.WheelPart == WheelPart.Rim)
            {
                Input.Disk.ConnectedRimIds[diskIndex] = Input.Rim.GetIndexById(selectControl.SelectedIndex);
            }
        }
        
        /// <summary>
        /// Handles two toggles. Turning the disk's left rib off also clears same-as-left on the
        /// right rib, in the dialog and in Input. Turning the compound-rim toggle on, for a worm
        /// rim whose worm wheel foot diameter is at least its inner diameter, sets the middle
        /// diameter to their average and marks the rim as compound. Other toggle changes do nothing
        /// here.
        /// </summary>
        private void OnToggleSwitchChanged(ToggleControl toggleControl)
        {
            var stepIndex = 0;
            // The row comes from the active tab's selection, so the disk toggle writes at the
            // selected disk and the compound toggle at the selected rim when their pages are
            // showing.
            var elementIndex = GetElementData().SelectedElementIndex;
            
            if (toggleControl == WheelDialog.EditGeometryDialog.DiskDialog.DiskLeftRibDialog.IsEnabled)
            {
                // Only switching the left rib off cascades; switching it on leaves the right rib
                // as it is.
                if (toggleControl.IsChecked == false)
                {
                    // Cleared in the dialog and in Input, so both agree whatever the following
                    // save reads.
                    WheelDialog.EditGeometryDialog.DiskDialog.DiskRightRibDialog.SameAsLeft.IsChecked = false;
                    Input.Disk.SameAsLeft[elementIndex] = false;
                }
            }
            
            if (toggleControl == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.IsCompoundToggle)
            {
                if (toggleControl.IsChecked == true)
                {
                    // Only worm rims are made compound here; for other gear types the toggle
                    // changes no input.
                    if (Input.Rim.TypeOfGearOnRims.Get(elementIndex, stepIndex) != TypeOfGearOnRim.Worm)
                    {
                        return;
                    }
                    // Rejected when the foot diameter is smaller than the inner diameter, because
                    // no middle diameter lies between them then.
                    if (Input.Rim.WormWheelFootDiameters.GetParameter(elementIndex) < Input.Rim.InnerDiameters.GetParameter(elementIndex))
                    {
                        return;
                    }
                    // Example: a foot diameter of 200 and an inner diameter of 160 give a middle
                    // diameter of 180.
                    var middleDiameter = (Input.Rim.WormWheelFootDiameters.GetParameter(elementIndex) + Input.Rim.InnerDiameters.GetParameter(elementIndex)) / 2;
                    Input.Rim.MiddleDiameters.Parameters.ElementAt(elementIndex).Value = middleDiameter;
                    Input.Rim.IsCompoundRim.Set(elementIndex, stepIndex, true);
                    // Pushes the new middle diameter and the compound flag into the dialog before
                    // the shared tail saves and recalculates.
                    LoadInput();
                }
            }
        }

        /// <summary>
        /// Runs up to three steps, always in this order: SaveInput, Recalculate, LoadInput.
        /// Handlers that have just written Input directly, such as OnObjectSelected,
        /// OnGearsSelected and OnOnShaftSelected's binding routine, pass save: false so only the
        /// recalculation and the load run.
        /// </summary>
        internal void RunIntermediateRecalculation(bool save = true, bool recalculate = true, bool load = true)
        {
            if (save)
            {
                SaveInput();
            }

            if (recalculate)
            {
                Recalculate();
            }

            if (load)
            {
                LoadInput();
            }
        }

        /// <summary>
        /// Rebuilds the wheel model from Input. It revises bindings against the document, updates
        /// connected gears and refreshes binding indexes, bindings and the input's binding master.
        /// It then writes binding centre points and lengths, runs the model calculation, stores the
        /// result in WheelModelData and updates disk input from it. Finally it shows the
        /// calculation's error messages and refreshes the automenu. Any exception is caught and
        /// dropped, so a failure leaves WheelModelData unchanged unless it happens after the
        /// assignment.
        /// </summary>
        private void Recalculate()
        {
            var bindingMaster = Wheel.Input.Model.BindingMaster;
            // Earlier diagnostics are cleared first, so only messages from this run are shown.
            _diagnosticsHandler.ClearMessages();
            try
            {
                // Bindings are revised against the document first, then the connected gears are
                // updated.
                Wheel.Input.ReviseBindings(Document);
                WheelGenerator.UpdateConnectedGears(Document, Wheel);

                // The calculation object is created from the current input here but runs only
                // after the binding and position updates below.
                var wheelModelDataCalculation =
                    new Connector.Wheel.WheelModelDataCalculation(Wheel.Input);
                // Binding indexes are renumbered from Input's current rows before the bindings are
                // updated against the document and the input's binding master is refreshed.
                bindingMaster.UpdateBindingIndexes(Wheel.Input);
                bindingMaster.UpdateBindings(Document);
                Wheel.Input.UpdateBingingMaster();
                // On the first recalculation WheelModelData is still null, so the leading offset
                // is not reapplied then.
                if (WheelModelData != null)
                {
                    SetLeadingBindingZeroOffset();
                }
                Wheel.UpdateInput();
                // Binding centre points and hub and rim lengths are written into Input here, so
                // they are in place when Run executes.
                UpdateBindingLCSPositions(Wheel, Document, wheelModelDataCalculation.ModelData);
                wheelModelDataCalculation.Run(false, InPreview);
                WheelModelData = wheelModelDataCalculation.ModelData;
                // Disk input is updated from the new model data once WheelModelData has been
                // replaced.
                Wheel.UpdateDiskInput(WheelModelData);

                // Each error collected by this run's calculation is shown as a diagnostic message.
                foreach (var message in wheelModelDataCalculation.ModelData.ErrorMessagesContainer.Messages)
                {
                    _diagnosticsHandler.ShowMessage(message);
                }

                WheelCommand.ReinitAutomenuAndButtons();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Maps the selected tab to an element type through its Tag, which must hold an
        /// ActiveElementType. With no selected tab the previous type is kept.
        /// </summary>
        private void OnActiveElementChanged()
        {
            var currentTab = WheelDialog.ModelDialog.TabControl.SelectedTab;
            if (currentTab != null)
            {
                SelectionData.ActiveElementType = (ActiveElementType)(currentTab.Tag);
            }
        }

        /// <summary>
        /// Applies an object picked in the scene, or handed over by a subcommand, to whatever
        /// WheelCommand.InputState was armed. A picked shaft or other wheel while a hub start or
        /// end binding is armed first becomes the hub's positioning master. Then, unless InputState
        /// is Default, the pick is reduced to an Object3D and its binding LCS resolved, and a
        /// reference or WheelBinding for the armed role is stored. InputState is then reset and the
        /// model recalculated without saving.
        /// </summary>
        internal void OnObjectSelected(ModelObject selectedObject)
        {
            // Row of the hub, rim, disk or spoke whose selector armed the pick, as stored in
            // OnSelectControlChanged or by the leading toggle.
            var activeEntityIndex = WheelCommand.IndexOfActiveEntity;
            var entityIndex = 0;
            var isActiveEntityIndex = true;
            var currentPointsLCS = default(PointsLCS);
            var currentPointsLCSId = 0ul;
            var bindingObject = default(Object3D);
            // Stays -1 unless a shaft is picked. It then becomes the end coordinate of the shaft's
            // first outer step, and HubEndBinding uses its sign to choose the end offset.
            var gearOffset = -1d;

            // The leading centre and direction are read before any binding is added, so disk and
            // spoke offsets are measured from the leading binding as it was before this pick. They
            // are read even if the method returns on the next check.
            var leadingBindingCenterPoint = Input.Model.BindingMaster.GetLeadingBindingCenterPoint();
            var leadingBindingDirection = Input.Model.BindingMaster.GetLeadingBindingDirection();
            if (Command == null || selectedObject == null)
            {
                return;
            }

            // A topology reference is replaced by a new reference created from its Topol, falling
            // back to the original when Topol is null. An LCS pick supplies the binding LCS id
            // directly.
            if (selectedObject is TopolReference topolReference)
            {
                selectedObject = topolReference.Topol?.CreateReference() ?? selectedObject;
            }
            else if (selectedObject is LCS lcs)
            {
                currentPointsLCSId = (ulong)lcs.ObjectId;
            }

            TFlex.Model.Model3D.ExternalOperation masterOperation = null;
            if (isActiveEntityIndex)
            {
                // Owning operation: the pick itself if it is an ExternalOperation, the parent
                // operation of a topology reference, and null otherwise.
                masterOperation =
                    selectedObject is TFlex.Model.Model3D.ExternalOperation ? (TFlex.Model.Model3D.ExternalOperation)selectedObject :
                    selectedObject is TopolReference ? TFlex.Gears.Plugin.Machinery.GearingAndJointHelper
                        .FindParentExternalOperation(selectedObject, Document) : default(TFlex.Model.Model3D.ExternalOperation);

                // Picking this wheel's own operation ends the method with InputState still armed.
                if (masterOperation?.ObjectId == Input.WheelOperationIds.SelfId)
                {
                    return;
                }

                // A picked shaft with a hub start or end binding armed becomes the hub's
                // positioning master on that side. The connection records the shaft's id, name and
                // base LCS at position and step 0. The creation info is tagged as an outer shaft
                // step, and SetShaftData fills the step lists and picks the named step.
                if (masterOperation?.ConstObject is ShaftOperation shaft)
                {
                    // References are refreshed before BaseLCS and the step list are read.
                    shaft.UpdateReferences(Document);
                    if (WheelCommand.InputState == InputState.HubStartBinding)
                    {
                        // ReplaceEntityToShaft switches the start connection to a shaft
                        // connection, which the ConnectedShaft cast below depends on.
                        Input.Hub.ReplaceEntityToShaft(WheelCommand.IndexOfActiveEntity, PositioningStepBinding.StepStart);
                        var connectedDependency = Input.Hub.ConnectedToStartPositioningMasters.Get(activeEntityIndex, entityIndex) as ConnectedShaft;
                        connectedDependency.IndexInList = 0;
                        connectedDependency.Id = masterOperation.ObjectId;
                        connectedDependency.BindingLCSId = shaft.BaseLCS.Value.ObjectId;
                        connectedDependency.Name = masterOperation.Name;
                        connectedDependency.SelectedIndex = 0;

                        // The shaft's base LCS becomes the binding LCS and the operation the
                        // binding owner, so the binding below points at the operation while its
                        // geometry comes from the LCS.
                        currentPointsLCS = shaft.BaseLCS.Value as PointsLCS;
                        bindingObject = masterOperation;

                        Input.Hub.HubStartCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.LocationTag = MachineryLocationTagValues.OuterShaftStep;
                        Input.Hub.HubStartCreationInfos.Get(activeEntityIndex, entityIndex).SetData(masterOperation);
                        if (shaft != null)
                        {
                            SetShaftData(shaft, Wheel, StepLocation.External, WheelPositioningOnShaft.AlignStepStart);
                        }
                    }
                    // InputState holds a single value, so at most one side, start or end, is
                    // written per pick.
                    if (WheelCommand.InputState == InputState.HubEndBinding)
                    {
                        Input.Hub.ReplaceEntityToShaft(WheelCommand.IndexOfActiveEntity, PositioningStepBinding.StepEnd);
                        var connectedDependency = Input.Hub.ConnectedToEndPositioningMasters.Get(activeEntityIndex, entityIndex) as ConnectedShaft;
                        connectedDependency.IndexInList = 0;
                        connectedDependency.Id = masterOperation.ObjectId;
                        connectedDependency.BindingLCSId = shaft.BaseLCS.Value.ObjectId;
                        connectedDependency.Name = masterOperation.Name;
                        connectedDependency.SelectedIndex = 0;

                        currentPointsLCS = shaft.BaseLCS.Value as PointsLCS;
                        bindingObject = masterOperation;

                        Input.Hub.HubEndCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.LocationTag = MachineryLocationTagValues.OuterShaftStep;
                        Input.Hub.HubEndCreationInfos.Get(activeEntityIndex, entityIndex).SetData(masterOperation);
                        if (shaft != null)
                        {
                            SetShaftData(shaft, Wheel, StepLocation.External, WheelPositioningOnShaft.AlignStepEnd);
                        }
                    }
                    // Runs for any shaft pick, whatever InputState is armed, and feeds the end
                    // offset choice in HubEndBinding.
                    gearOffset = shaft.Input.Geometry.OuterShaftSteps.List.ElementAt(0).Body.EndCoordinate;
                    // Hubs placed on a shaft use the X axis as their leading axis.
                    Input.Hub.LeadingAxes.Set(activeEntityIndex, entityIndex, LeadingAxis.X);
                }
                else
                {
                    // A picked wheel operation becomes the hub's positioning master. The
                    // connection uses that wheel's first hub fragment LCS, and the creation info
                    // records this wheel's own id as JointProxyId, the Hub location tag and entity
                    // number 1.
                    if (masterOperation?.ConstObject is TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel)
                    {
                        if (WheelCommand.InputState == InputState.HubStartBinding)
                        {
                            Input.Hub.ReplaceEntityToWheel(WheelCommand.IndexOfActiveEntity, PositioningStepBinding.StepStart);
                            var connectedDependency = Input.Hub.ConnectedToStartPositioningMasters.Get(activeEntityIndex, entityIndex) as ConnectedWheel;
                            connectedDependency.IndexInList = 0;
                            connectedDependency.Id = masterOperation.ObjectId;
                            connectedDependency.BindingLCSId = wheel.HubFragmentLCSArray.GetValue(0, entityIndex).ObjectId;
                            connectedDependency.Name = masterOperation.Name;
                            connectedDependency.SelectedIndex = 0;

                            currentPointsLCS = wheel.HubFragmentLCSArray.GetValue(0, entityIndex);
                            bindingObject = masterOperation;

                            Input.Hub.HubStartCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.JointProxyId = Input.WheelOperationIds.SelfId;
                            Input.Hub.HubStartCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.LocationTag = MachineryLocationTagValues.Hub;
                            Input.Hub.HubStartCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.EntityNumber = 1;
                            Input.Hub.HubStartCreationInfos.Get(activeEntityIndex, entityIndex).SetData(masterOperation);
                            if (wheel != null)
                            {
                                SetConnectedWheelData(wheel, Wheel, WheelEntity.Hub, WheelPositioningOnShaft.AlignStepStart);
                            }
                        }
                        if (WheelCommand.InputState == InputState.HubEndBinding)
                        {
                            Input.Hub.ReplaceEntityToWheel(WheelCommand.IndexOfActiveEntity, PositioningStepBinding.StepEnd);
                            var connectedDependency = Input.Hub.ConnectedToEndPositioningMasters.Get(activeEntityIndex, entityIndex) as ConnectedWheel;
                            connectedDependency.IndexInList = 0;
                            connectedDependency.Id = masterOperation.ObjectId;
                            connectedDependency.BindingLCSId = wheel.HubFragmentLCSArray.GetValue(0, entityIndex).ObjectId;
                            connectedDependency.Name = masterOperation.Name;
                            connectedDependency.SelectedIndex = 0;

                            currentPointsLCS = wheel.HubFragmentLCSArray.GetValue(0, entityIndex);
                            bindingObject = masterOperation;

                            Input.Hub.HubEndCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.JointProxyId = Input.WheelOperationIds.SelfId;
                            Input.Hub.HubEndCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.LocationTag = MachineryLocationTagValues.Hub;
                            Input.Hub.HubEndCreationInfos.Get(activeEntityIndex, entityIndex).PositioningMasterParent.EntityNumber = 1;
                            Input.Hub.HubEndCreationInfos.Get(activeEntityIndex, entityIndex).SetData(masterOperation);
                            if (wheel != null)
                            {
                                SetConnectedWheelData(wheel, Wheel, WheelEntity.Hub, WheelPositioningOnShaft.AlignStepEnd);
                            }
                        }

                        // Hubs placed on another wheel also lead along X.
                        Input.Hub.LeadingAxes.Set(activeEntityIndex, entityIndex, LeadingAxis.X);
                    }
                }

                // A reference that belongs to no accepted plugin operation and is a cylindrical
                // face cancels the pick: InputState returns to Default and no binding is made.
                if (!IsExternalOperationAllowed(masterOperation) &&
                    selectedObject.GroupType == ObjectType.Reference)
                {
                    if (selectedObject is TopolReference topolReferenceCondition && topolReferenceCondition.Topol is ModelFace modelFace
                        && modelFace.Surface is CylinderSurface)
                    {
                        WheelCommand.InputState = InputState.Default;
                        return;
                    }
                }
            }
            else
            {
                if (selectedObject.GroupType == ObjectType.Reference)
                {
                    if (selectedObject is TopolReference topolReferenceCondition && topolReferenceCondition.Topol is ModelFace modelFace
                        && modelFace.Surface is CylinderSurface)
                    {
                        WheelCommand.InputState = InputState.Default;
                        return;
                    }
                }
            }

            // Only an armed pick goes on; in Default state nothing was requested by a selector.
            if (WheelCommand.InputState != InputState.Default)
            {
                // Non-3D picks return without resetting InputState, so the selector stays armed.
                if (!(selectedObject is Object3D rimObject))
                {
                    return;
                }

                // For plain geometry the picked object is also the binding owner. For shafts and
                // wheels the owner was set to the operation above.
                if (bindingObject == null)
                {
                    bindingObject = rimObject;
                }

                // A picked shaft or wheel operation is swapped for its base LCS or first hub
                // fragment LCS. The binding geometry is then an LCS, while ObjectId still names
                // the operation through bindingObject.
                if ((rimObject is TFlex.Model.Model3D.ExternalOperation selectedOperation &&
                     (selectedOperation.ConstObject is ShaftOperation ||
                      selectedOperation.ConstObject is TFlex.Gears.Plugin.ProxyObjects.WheelOperation)) &&
                    isActiveEntityIndex)
                {
                    if (selectedOperation.ConstObject is ShaftOperation shaft)
                    {
                        rimObject = shaft.BaseLCS.Value;
                    }
                    else if (selectedOperation.ConstObject is TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel)
                    {
                        rimObject = wheel.HubFragmentLCSArray.GetValue(0, entityIndex);
                    }

                    currentPointsLCS = GetBindingLCSFromObject(rimObject);
                }

                // An LCS pick keeps its own id; otherwise the resolved binding LCS provides it,
                // for example a shaft's base LCS.
                if (currentPointsLCSId == 0)
                {
                    currentPointsLCSId = currentPointsLCS.GetObjectId();
                }

                switch (WheelCommand.InputState)
                {
                    case InputState.WheelBinding:
                        // The wheel binding accepts only a PointsLCS; any other object reaches
                        // SetReference as null.
                        var leadingPointsLcs = rimObject as PointsLCS;

                        Wheel.LeadingBinding.SetReference(leadingPointsLcs);
                        break;

                    case InputState.HubStartBinding:
                        // With no leading binding yet, the model's IsLeadingReferenceChanged flag
                        // is raised before the new binding is added.
                        if (!Wheel.Input.Model.BindingMaster.HasLeadingBinding())
                        {
                            Wheel.Input.Model.IsLeadingReferenceChanged = true;
                        }
                        // The picked geometry is stored as the hub's start reference at the active
                        // row and step 0.
                        Wheel.HubStartBindingArray.SetReference(rimObject, WheelCommand.IndexOfActiveEntity, entityIndex);

                        // The start binding takes the hub's X offset three times: as the offset
                        // from the wheel origin, as OffsetX and as the offset along the leading
                        // axis.
                        var hubStartBinding = new WheelBinding
                        {
                            ObjectId = bindingObject.GetObjectId(),
                            LCSId = currentPointsLCSId,
                            Owner = WheelEntity.Hub,
                            OwnerIndex = WheelCommand.IndexOfActiveEntity,
                            OwnerId = Input.Hub.IDs[WheelCommand.IndexOfActiveEntity],
                            OwnerStepIndex = 0,
                            OwnerStepId = 0,
                            SubCommandSide = EntitySide.Inner,
                            OffsetFromWheelOrigin = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            OffsetX = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            OffsetAlongLeadingAxis = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            BindingPosition = BindingPosition.Start
                        };
                        // The leading axis is the hub's stored one, which the shaft and wheel
                        // branches above set to X.
                        hubStartBinding.LeadingAxis = Wheel.Input.Hub.LeadingAxes.Get(activeEntityIndex, entityIndex);
                        hubStartBinding.Update(Document);

                        Input.Model.BindingMaster.AddBinding(hubStartBinding);
                        break;

                    case InputState.HubEndBinding:
                        if (!Wheel.Input.Model.BindingMaster.HasLeadingBinding())
                        {
                            Wheel.Input.Model.IsLeadingReferenceChanged = true;
                        }
                        
                        // End offset rule: after a shaft pick with positive gearOffset, or when a
                        // leading binding exists, it is the hub's X offset. Otherwise it is the X
                        // offset minus the hub length. Example: offset 10 and length 40 with no
                        // leading binding give -30.
                        var offsetHubEnd = 0.0;
                        if (gearOffset > 0)
                        {
                            offsetHubEnd = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                        }
                        else if (Wheel.Input.Model.BindingMaster.HasLeadingBinding() == false)
                        {
                            offsetHubEnd = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value -
                                              Input.Hub.Lengths.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                        }
                        else
                        {
                            offsetHubEnd = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                        }
                        
                        // The picked geometry is stored as the hub's end reference before the
                        // binding is built.
                        Wheel.HubEndBindingArray.SetReference(rimObject, WheelCommand.IndexOfActiveEntity, entityIndex);
                        var hubEndBinding = new WheelBinding
                        {
                            ObjectId = bindingObject.GetObjectId(),
                            LCSId = currentPointsLCSId,
                            Owner = WheelEntity.Hub,
                            OwnerIndex = WheelCommand.IndexOfActiveEntity,
                            OwnerId = Input.Hub.IDs[WheelCommand.IndexOfActiveEntity],
                            OwnerStepIndex = 0,
                            OwnerStepId = 0,
                            SubCommandSide = EntitySide.Inner,
                            OffsetFromWheelOrigin = offsetHubEnd,
                            OffsetX = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            OffsetAlongLeadingAxis = offsetHubEnd,
                            BindingPosition = BindingPosition.End
                        };
                        hubEndBinding.LeadingAxis = Wheel.Input.Hub.LeadingAxes.Get(activeEntityIndex, entityIndex);
                        hubEndBinding.Update(Document);

                        // A binding that cannot become leading is projected onto the current
                        // leading binding before it is stored.
                        if (!hubEndBinding.CanBindingBecomeLeading)
                        {
                            hubEndBinding.UpdateProjection(Document, Wheel.Input.Model.BindingMaster.LeadingBinding);
                        }

                        Input.Model.BindingMaster.AddBinding(hubEndBinding);
                        break;

                    // Hub inner shape pick: stores the face as the hub config reference. When the
                    // pick reported a nonzero cylinder diameter, that diameter becomes the hub's
                    // inner diameter.
                    case InputState.HubConfig:
                        Wheel.HubConfigArray.SetReference(rimObject, WheelCommand.IndexOfActiveEntity, entityIndex);
                        if (WheelCommand.cylinderDiameter != 0)
                        {
                            Input.Hub.InnerDiameters.Parameters.ElementAt(WheelCommand.IndexOfActiveEntity).Set(WheelCommand.cylinderDiameter);
                        }
                        break;

                    // Rim start pick: the reference is stored through SetObject, which receives
                    // both the reference array and the rim's stored binding ids.
                    case InputState.RimStartBinding:
                        if (!Wheel.Input.Model.BindingMaster.HasLeadingBinding())
                        {
                            Wheel.Input.Model.IsLeadingReferenceChanged = true;
                        }
                        Wheel.SetObject(Wheel.RimStartBindingArray, Wheel.Input.Rim.RimStartBindingIds, rimObject, WheelCommand.IndexOfActiveEntity, entityIndex);
                        var rimStartBinding = new WheelBinding
                        {
                            ObjectId = bindingObject.GetObjectId(),
                            LCSId = currentPointsLCSId,
                            Owner = WheelEntity.Rim,
                            OwnerIndex = WheelCommand.IndexOfActiveEntity,
                            OwnerId = Input.Rim.IDs[WheelCommand.IndexOfActiveEntity],
                            OwnerStepIndex = 0,
                            OwnerStepId = 0,
                            OffsetFromWheelOrigin = Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            OffsetX = Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            OffsetAlongLeadingAxis = Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            BindingPosition = BindingPosition.Start
                        };

                        // For a binding to an operation, the axes come from the gear helpers,
                        // which return X for operations that are not gear pairs. Plain geometry
                        // uses the rim's stored leading axis.
                        if (IsBindingToGear(rimObject))
                        {
                            rimStartBinding.LeadingAxis = GetGearLeadingAxis(rimObject, Input.Rim.EntityIndexes.Get(activeEntityIndex, entityIndex));
                            rimStartBinding.ZeroAngleAxis = GetZeroAngleAxis(rimObject, Input.Rim.EntityIndexes.Get(activeEntityIndex, entityIndex));

                            // Only a rim start binding to an operation sets the model-level
                            // leading axis; end bindings never do.
                            Input.Model.LeadingAxis = rimStartBinding.LeadingAxis;
                        }
                        else
                        {
                            rimStartBinding.LeadingAxis = Wheel.Input.Rim.LeadingAxes.Get(activeEntityIndex, entityIndex);
                        }

                        rimStartBinding.Update(Document);
                        Input.Model.BindingMaster.AddBinding(rimStartBinding);
                        break;

                    // Rim end pick mirrors the start pick, but for an operation the leading axis
                    // and zero-angle axis are not set here.
                    case InputState.RimEndBinding:
                        if (!Wheel.Input.Model.BindingMaster.HasLeadingBinding())
                        {
                            Wheel.Input.Model.IsLeadingReferenceChanged = true;
                        }
                        Wheel.SetObject(Wheel.RimEndBindingArray, Wheel.Input.Rim.RimEndBindingIds, rimObject, WheelCommand.IndexOfActiveEntity, entityIndex);
                        var rimEndBinding = new WheelBinding
                        {
                            ObjectId = bindingObject.GetObjectId(),
                            LCSId = currentPointsLCSId,
                            Owner = WheelEntity.Rim,
                            OwnerIndex = WheelCommand.IndexOfActiveEntity,
                            OwnerId = Input.Rim.IDs[WheelCommand.IndexOfActiveEntity],
                            OwnerStepIndex = 0,
                            OwnerStepId = 0,
                            OffsetFromWheelOrigin = Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            OffsetX = Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            OffsetAlongLeadingAxis = Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                            BindingPosition = BindingPosition.End
                        };

                        if (!IsBindingToGear(rimObject))
                        {
                            rimEndBinding.LeadingAxis = Wheel.Input.Rim.LeadingAxes.Get(activeEntityIndex, entityIndex);
                        }
                      
                        rimEndBinding.Update(Document);
                        Input.Model.BindingMaster.AddBinding(rimEndBinding);
                        break;

                    // Disk and spoke picks create no WheelBinding. They store the reference, the
                    // distance from the pick centre to the leading binding centre as binding
                    // offset, and a HasBinding flag.
                    case InputState.DiskBinding:
                        Wheel.DiskBindingArray.SetReference(rimObject, WheelCommand.IndexOfActiveEntity);
                        Input.Disk.BindingOffsetsX.Parameters.ElementAt(WheelCommand.IndexOfActiveEntity).Set(
                            WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(WheelCommand.currentCenterPoint, leadingBindingCenterPoint, leadingBindingDirection));
                        Input.Disk.HasBinding[WheelCommand.IndexOfActiveEntity] = true;
                        break;

                    // Spoke rows are handled the same way as disks, with their own reference array
                    // and offset list.
                    case InputState.SpokeBinding:
                        Wheel.SpokeRowBindingArray.SetReference(rimObject, WheelCommand.IndexOfActiveEntity);
                        Input.Spokes.BindingOffsetsX.Parameters.ElementAt(WheelCommand.IndexOfActiveEntity).Set(
                            WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(WheelCommand.currentCenterPoint, leadingBindingCenterPoint, leadingBindingDirection));
                        Input.Spokes.HasBinding[WheelCommand.IndexOfActiveEntity] = true;
                        break;

                    // Gear picks go to OnPluginObjectSelected with the owning operation, which
                    // dispatches on its TypeID.
                    case InputState.GearSelection:
                        OnPluginObjectSelected(masterOperation);
                        break;

                    // Command picks first store the picked operation as the hub's connector at the
                    // active row and step 0, then dispatch it the same way.
                    case InputState.CommandSelection:
                        Wheel.SetConnectorExternalOperation(rimObject as TFlex.Model.Model3D.ExternalOperation, WheelCommand.IndexOfActiveEntity, entityIndex);
                        OnPluginObjectSelected(masterOperation);
                        break;
                    
                    // Shaft or wheel selection builds a binding directly from the resolved LCS
                    // geometry. Its X direction becomes the leading axis direction, its Z
                    // direction the zero-angle direction and its origin the leading point, and the
                    // binding is owned by the active hub.
                    case InputState.ShaftSelection:
                    case InputState.WheelSelection:
                        var innerRimBinding = new WheelBinding
                        {
                            ObjectId = rimObject.GetObjectId(),
                            LCSId = currentPointsLCS.GetObjectId(),
                            LeadingAxisDirection = new LeadingAxisDirection()
                            {
                                X = currentPointsLCS.Geometry.DirectionX.X,
                                Y = currentPointsLCS.Geometry.DirectionX.Y,
                                Z = currentPointsLCS.Geometry.DirectionX.Z,
                            },
                            ZeroAngleAxisDirection = new LeadingAxisDirection()
                            {
                                X = currentPointsLCS.Geometry.DirectionZ.X,
                                Y = currentPointsLCS.Geometry.DirectionZ.Y,
                                Z = currentPointsLCS.Geometry.DirectionZ.Z,
                            },
                            LeadingPoint = new LeadingPoint()
                            {
                                X = currentPointsLCS.Geometry.Origin.X,
                                Y = currentPointsLCS.Geometry.Origin.Y,
                                Z = currentPointsLCS.Geometry.Origin.Z
                            },
                            Owner = WheelEntity.Hub,
                            OwnerIndex = WheelCommand.IndexOfActiveEntity,
                            OwnerId = Input.Hub.IDs[WheelCommand.IndexOfActiveEntity]
                        };

                        Input.Model.BindingMaster.AddBinding(innerRimBinding);
                        break;

                }

                // Disarms the pick, reapplies the leading offset and recalculates from Input as
                // edited here, skipping SaveInput.
                WheelCommand.InputState = InputState.Default;
                SetLeadingBindingZeroOffset();
                RunIntermediateRecalculation(save: false);
            }
        }

        /// <summary>
        /// Accepts an operation whose TypeID is one of the eight plugin ids declared at the top of
        /// the class; null is rejected.
        /// </summary>
        internal bool IsExternalOperationAllowed(TFlex.Model.Model3D.ExternalOperation externalOperation)
        {
            if (externalOperation == null)
            {
                return false;
            }

            var result = externalOperation.TypeID == GearsTypeId ||
                         externalOperation.TypeID == BevelGearsTypeId ||
                         externalOperation.TypeID == WormGearTypeId ||
                         externalOperation.TypeID == ShaftTypeId ||
                         externalOperation.TypeID == WheelOperationTypeId ||
                         externalOperation.TypeID == KeyJointsTypeId ||
                         externalOperation.TypeID == SplineJointsTypeId ||
                         externalOperation.TypeID == WheelTypeId;

            return result;
        }

        /// <summary>
        /// Метод, вызываемый после выбора модуля
        /// </summary>
        /// <param name="externalOperation">Внешняя операция, с помощью которой управляется модуль</param>
        internal void OnPluginObjectSelected(TFlex.Model.Model3D.ExternalOperation externalOperation)
        {
            // Dispatches a picked operation on its own TypeID. Ids with no case here, including
            // WheelTypeId, do nothing.
            switch (externalOperation.TypeID)
            {
                case GearsTypeId:
                case BevelGearsTypeId:
                case WormGearTypeId:
                    OnGearsSelected(externalOperation);
                    break;
                case ShaftTypeId:
                    OnShaftSelected(externalOperation);
                    break;
                case WheelOperationTypeId:
                    OnWheelSelected(externalOperation);
                    break;
                case KeyJointsTypeId:
                    OnKeyJointSelected(externalOperation);
                    break;
                case SplineJointsTypeId:
                    OnSplineJointSelected(externalOperation);
                    break;
            }
        }

        /// <summary>
        /// Метод, вызываемый после выбора модуля
        /// </summary>
        /// <param name="parentInformation">Ссылка на родительский объект</param>
        internal void OnPluginObjectSelected(ParentInformation parentInformation)
        {
            // Resolves the operation from the stored JointProxyId, then dispatches on the parent's
            // stored JointObjectType rather than on the resolved operation's TypeID. A missing
            // object ends the method without changes.
            var masterOperation =
                Document.GetObjectById(parentInformation.JointProxyId) as TFlex.Model.Model3D.ExternalOperation;
            if (masterOperation == null)
            {
                return;
            }

            switch (parentInformation.JointObjectType)
            {
                case GearsTypeId:
                case BevelGearsTypeId:
                case WormGearTypeId:
                    OnGearsSelected(masterOperation);
                    break;
                case ShaftTypeId:
                    OnShaftSelected(masterOperation);
                    break;
                case WheelOperationTypeId:
                    OnWheelSelected(masterOperation);
                    break;
                case KeyJointsTypeId:
                    OnKeyJointSelected(masterOperation);
                    break;
                case SplineJointsTypeId:
                    OnSplineJointSelected(masterOperation);
                    break;
            }
        }

        /// <summary>
        /// Метод, вызываемый после выбора передачи
        /// </summary>
        /// <param name="masterOperation">Внешняя операция, с помощью которой управляется выбранная передача</param>
        internal void OnGearsSelected(TFlex.Model.Model3D.ExternalOperation masterOperation)
        {
            // Connects a picked gear pair to the active rim. The rim input is first recalculated
            // from the gear for the member stored for that rim, which also gives the axial offset
            // for bevel and worm pairs; other type ids return. SharedCalculations then stores the
            // gear operation on the rim. In the zero-valued binding mode it also binds the rim to
            // the member's LCS at that offset, and it always recalculates without saving.
            if (masterOperation == null)
            {
                return;
            }

            var stepIndex = 0;
            var rimIndex = WheelCommand.IndexOfActiveEntity;
            // The switch below sets this before SharedCalculations reads it: 0 for cylindrical
            // pairs, LeadingOffsetX for bevel pairs and GetWormGearOffset for worm pairs.
            var gearOffset = 0.0;
            var currentPointsLCS = default(PointsLCS);

            var code = -1;
            var leadingBindingCenterPoint = Input.Model.BindingMaster.GetLeadingBindingCenterPoint();
            var leadingBindingDirection = Input.Model.BindingMaster.GetLeadingBindingDirection();

            // The local function captures gearOffset as a variable, not as a value, so it reads
            // the offset the switch assigned before the call.
            void SharedCalculations()
            {
                // With no leading binding and the rim's binding mode at the enum's zero value, the
                // rim X offset parameter releases its variable reference before the gear is
                // attached.
                if (Input.Model.BindingMaster.HasLeadingBinding() == false &&
                    Input.Rim.TypeOfBindingWithGears.Get(WheelCommand.IndexOfActiveEntity, stepIndex) == 0)
                {
                    Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].VariableHolder.ReleaseReference();
                }
                Wheel.SetGearExternalOperation(masterOperation, WheelCommand.IndexOfActiveEntity, stepIndex);
                // Stores WheelCommand.isCylGearExternal for the rim's step 0.
                Input.Rim.IsCylindricalGearExternal.Set(WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow, stepIndex, WheelCommand.isCylGearExternal);

                // A rim binding is created only in the zero-valued binding mode; in other modes
                // the gear is attached without one.
                if (Input.Rim.TypeOfBindingWithGears.Get(WheelCommand.IndexOfActiveEntity, stepIndex) == 0)
                {
                    currentPointsLCS = GetBindingLCSFromObject(masterOperation, Input.Rim.EntityIndexes.Get(WheelCommand.IndexOfActiveEntity, stepIndex));
                    // This binding is marked as the rim's outer side, takes the rim's first outer
                    // step id, uses LeadingOffsetX as the offset from the wheel origin and
                    // gearOffset along the leading axis.
                    var wheelBinding = new WheelBinding()
                    {
                        ObjectId = masterOperation.GetObjectId(),
                        LCSId = currentPointsLCS.GetObjectId(),
                        Owner = WheelEntity.Rim,
                        OwnerIndex = WheelCommand.IndexOfActiveEntity,
                        OwnerId = Input.Rim.IDs[WheelCommand.IndexOfActiveEntity],
                        OwnerStepIndex = 0,
                        OwnerStepId = Input.Rim.OuterStepIDs.Get(WheelCommand.IndexOfActiveEntity, 0),
                        SubCommandSide = EntitySide.Outer,
                        OffsetFromWheelOrigin = Input.Rim.LeadingOffsetX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                        OffsetX = Input.Rim.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                        OffsetAlongLeadingAxis = gearOffset
                    };

                    if (IsBindingToGear(masterOperation))
                    {
                        wheelBinding.LeadingAxis = GetGearLeadingAxis(masterOperation, Input.Rim.EntityIndexes.Get(WheelCommand.IndexOfActiveEntity, stepIndex));
                        wheelBinding.IsLeadingAxisReversed = GetIfGearLeadingAxisReversed(masterOperation, Input.Rim.EntityIndexes.Get(WheelCommand.IndexOfActiveEntity, stepIndex));
                        wheelBinding.ZeroAngleAxis = GetZeroAngleAxis(masterOperation, Input.Rim.EntityIndexes.Get(WheelCommand.IndexOfActiveEntity, stepIndex));
                        wheelBinding.IsZeroAngleAxisReversed = GetIfZeroAngleAxisReversed(masterOperation, Input.Rim.EntityIndexes.Get(WheelCommand.IndexOfActiveEntity, stepIndex));
                        Input.Model.LeadingAxis = wheelBinding.LeadingAxis;
                    }
                    else
                    {
                        // Reached only for objects that are not operations; the rim's stored
                        // leading axis is used then.
                        wheelBinding.LeadingAxis = Wheel.Input.Rim.LeadingAxes.Get(WheelCommand.IndexOfActiveEntity, stepIndex);
                    }

                    wheelBinding.Update(Document);
                    Input.Model.BindingMaster.AddBinding(wheelBinding);
                    // Measured against the leading binding captured at method entry, before this
                    // binding was added.
                    Input.Rim.BindingOffsetsX.Parameters.ElementAt(WheelCommand.IndexOfActiveEntity).Set(
                        WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(WheelCommand.currentCenterPoint, leadingBindingCenterPoint, leadingBindingDirection));
                }

                // Runs in every binding mode: reapplies the leading offset and recalculates from
                // Input without SaveInput.
                SetLeadingBindingZeroOffset();
                RunIntermediateRecalculation(save: false);
            }

            switch (masterOperation.TypeID)
            {
                case GearsTypeId:
                    {
                        // The stored member enum is converted to its integer code, which the
                        // recalculation uses to pick the member.
                        code = Convert.ToInt32(Input.Rim.CylindricalGearEntities.Get(rimIndex, stepIndex));
                        new WheelPartModificationInput().RecalculateGearInput(masterOperation, Wheel, code, rimIndex, stepIndex);
                    }
                    break;

                case BevelGearsTypeId:
                    {
                        code = Convert.ToInt32(Input.Rim.BevelGearEntities.Get(rimIndex, stepIndex));
                        new WheelPartModificationInput(Document)
                            .RecalculateBevelGearInput(masterOperation, Wheel, code, rimIndex, stepIndex, false);
                        // For bevel pairs the offset is the rim's LeadingOffsetX, read after the
                        // bevel recalculation.
                        gearOffset = Input.Rim.LeadingOffsetX.Parameters[WheelCommand.IndexOfActiveEntity].Value;
                    }
                    break;

                case WormGearTypeId:
                    {
                        code = Convert.ToInt32(Input.Rim.WormGearEntities.Get(rimIndex, stepIndex));
                        new WheelPartModificationInput().RecalculateWormGearInput(masterOperation, Wheel, code, rimIndex, stepIndex, false);
                        // For worm pairs the axial offset comes from the worm helper for the same
                        // member code.
                        gearOffset = WheelPartModificationInput.GetWormGearOffset(masterOperation, code);
                    }
                    break;
                // Any other TypeID returns before the gear is stored on the rim or any binding is
                // made.
                default:
                    return;
            }

            SharedCalculations();
        }

        /// <summary>
        /// Метод, вызываемый после выбора вала
        /// </summary>
        /// <param name="masterOperation">Внешняя операция, с помощью которой управляется выбранный вал</param>
        internal void OnShaftSelected(TFlex.Model.Model3D.ExternalOperation masterOperation)
        {
            // Connects the active hub to a picked shaft. It repeats the shaft branch of
            // OnObjectSelected for the armed hub start or end side, sets the hub's leading axis to
            // X, and then adds a hub binding at BindingPosition.Start to the shaft's base LCS
            // whichever side was armed. Operations without a ShaftOperation are ignored.
            var stepIndex = 0;
            var index = WheelCommand.IndexOfActiveEntity;
            var currentPointsLCS = default(PointsLCS);
            var bindingObject = default(Object3D);
            // Null when the operation is null or carries another plugin object; the check further
            // down returns then.
            var shaft = masterOperation?.ConstObject as ShaftOperation;

            // Called only after the check below has found shaft set.
            void BindingRoutine()
            {
                // The binding uses the shaft's base LCS for its geometry and bindingObject, set by
                // the armed-side branches, as its owner.
                var hubStart = shaft.BaseLCS.Value;
                currentPointsLCS = GetBindingLCSFromObject(hubStart);
                var currentPointsLCSId = currentPointsLCS.GetObjectId();
                // With no leading binding yet, the model is flagged as having a changed leading
                // reference before this binding is added.
                if (!Wheel.Input.Model.BindingMaster.HasLeadingBinding())
                {
                    Wheel.Input.Model.IsLeadingReferenceChanged = true;
                }
                Wheel.HubStartBindingArray.SetReference(hubStart, WheelCommand.IndexOfActiveEntity, stepIndex);
 
                var wheelBinding = new WheelBinding
                {
                    ObjectId = bindingObject.GetObjectId(),
                    LCSId = currentPointsLCSId,
                    Owner = WheelEntity.Hub,
                    OwnerIndex = WheelCommand.IndexOfActiveEntity,
                    OwnerId = Input.Hub.IDs[WheelCommand.IndexOfActiveEntity],
                    OwnerStepIndex = 0,
                    OwnerStepId = 0,
                    SubCommandSide = EntitySide.Inner,
                    OffsetFromWheelOrigin = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                    OffsetX = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                    OffsetAlongLeadingAxis = Input.Hub.OffsetsX.Parameters[WheelCommand.IndexOfActiveEntity].Value,
                    BindingPosition = BindingPosition.Start
                };

                // Copies the hub's leading axis, which was set to X just before this routine runs.
                wheelBinding.LeadingAxis = Wheel.Input.Hub.LeadingAxes.Get(index, stepIndex);
                wheelBinding.Update(Document);
                Input.Model.BindingMaster.AddBinding(wheelBinding);
                SetLeadingBindingZeroOffset();
                // Recalculates from Input as edited, skipping SaveInput.
                RunIntermediateRecalculation(save: false);
            }

            if (shaft == null)
            {
                return;
            }
            
            // References are refreshed before BaseLCS and the step list are read by the branches
            // below.
            shaft.UpdateReferences(Document);
            if (WheelCommand.InputState == InputState.HubStartBinding)
            {
                // ReplaceEntityToShaft turns the start connection into a shaft connection, which
                // the ConnectedShaft cast relies on.
                Input.Hub.ReplaceEntityToShaft(WheelCommand.IndexOfActiveEntity, PositioningStepBinding.StepStart);
                var connectedDependency =
                    Input.Hub.ConnectedToStartPositioningMasters.Get(index, stepIndex) as ConnectedShaft;
                connectedDependency.IndexInList = 0;
                connectedDependency.Id = masterOperation.ObjectId;
                connectedDependency.BindingLCSId = shaft.BaseLCS.Value.ObjectId;
                connectedDependency.Name = masterOperation.Name;
                connectedDependency.SelectedIndex = 0;

                currentPointsLCS = shaft.BaseLCS.Value as PointsLCS;
                bindingObject = masterOperation;
                Input.Hub.HubStartCreationInfos.Get(index, stepIndex).PositioningMasterParent.LocationTag = MachineryLocationTagValues.OuterShaftStep;
                Input.Hub.HubStartCreationInfos.Get(index, stepIndex).SetData(masterOperation);
                if (shaft != null)
                {
                    SetShaftData(shaft, Wheel, StepLocation.External, WheelPositioningOnShaft.AlignStepStart);
                }
            }

            // InputState holds one value, so only one of the two branches runs per call.
            if (WheelCommand.InputState == InputState.HubEndBinding)
            {
                Input.Hub.ReplaceEntityToShaft(WheelCommand.IndexOfActiveEntity, PositioningStepBinding.StepEnd);
                var connectedDependency =
                    Input.Hub.ConnectedToEndPositioningMasters.Get(index, stepIndex) as ConnectedShaft;
                connectedDependency.IndexInList = 0;
                connectedDependency.Id = masterOperation.ObjectId;
                connectedDependency.BindingLCSId = shaft.BaseLCS.Value.ObjectId;
                connectedDependency.Name = masterOperation.Name;
                connectedDependency.SelectedIndex = 0;

                currentPointsLCS = shaft.BaseLCS.Value as PointsLCS;
                bindingObject = masterOperation;
                Input.Hub.HubEndCreationInfos.Get(index, stepIndex).PositioningMasterParent.LocationTag = MachineryLocationTagValues.OuterShaftStep;
                Input.Hub.HubEndCreationInfos.Get(index, stepIndex).SetData(masterOperation);
                if (shaft != null)
                {
                    SetShaftData(shaft, Wheel, StepLocation.External, WheelPositioningOnShaft.AlignStepEnd);
                }
            }

            // Hubs placed on a shaft lead along X, and the binding routine copies this axis.
            Input.Hub.LeadingAxes.Set(index, stepIndex, LeadingAxis.X);
            BindingRoutine();
        }

        /// <summary>
        /// Метод, вызываемый после выбора колеса
        /// </summary>
        /// <param name="masterOperation">Внешняя операция, с помощью которой управляется выбранное колесо</param>
        internal void OnWheelSelected(TFlex.Model.Model3D.ExternalOperation masterOperation)
        {
        }


        /// <summary>
        /// Метод, вызываемый после выбора шпоночного соединения
        /// </summary>
        /// <param name="masterOperation">Внешняя операция, с помощью которой управляется выбранное шпоночное соединение</param>
        internal void OnKeyJointSelected(TFlex.Model.Model3D.ExternalOperation masterOperation)
        {
        }

        /// <summary>
        /// Метод, вызываемый после выбора шлицевого соединения
        /// </summary>
        /// <param name="masterOperation">Внешняя операция, с помощью которой управляется выбранное шлицевое соединение</param>
        internal void OnSplineJointSelected(TFlex.Model.Model3D.ExternalOperation masterOperation)
        {
        }
        
        /// <summary>
        /// Derives the rim's EntityIndexes value from its gear kind and stored member: 0 for a
        /// cylindrical or bevel pinion or for the worm, 1 otherwise. Example: a bevel rim storing
        /// BevelGearEntity.Wheel gets 1. Rim indexes outside 0 to Rim.Count - 1 are ignored, and
        /// other gear kinds leave the value as it was.
        /// </summary>
        public void SetConnectedEntityIndex(int rimIndex, int stepIndex)
        {
            if(rimIndex < 0 || rimIndex >= Wheel.Input.Rim.Count)
            {
                return;
            }
            
            switch (Wheel.Input.Rim.TypeOfGearOnRims.Get(rimIndex, stepIndex))
            {
                case TypeOfGearOnRim.Cylindrical:
                    if (Wheel.Input.Rim.CylindricalGearEntities.Get(rimIndex, stepIndex) == CylindricalGearEntity.Pinion)
                    {
                        Wheel.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 0);
                        break;
                    }

                    Wheel.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 1);

                    break;
                case TypeOfGearOnRim.Bevel:
                    if (Wheel.Input.Rim.BevelGearEntities.Get(rimIndex, stepIndex) == BevelGearEntity.Pinion)
                    {
                        Wheel.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 0);
                        break;
                    }

                    Wheel.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 1);

                    break;
                case TypeOfGearOnRim.Worm:
                    if (Wheel.Input.Rim.WormGearEntities.Get(rimIndex, stepIndex) == WormGearEntity.Worm)
                    {
                        Wheel.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 0);
                        break;
                    }

                    Wheel.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 1);

                    break;
            }
        }

        /// <summary>
        /// Resolves the LCS a binding should use. A PointsLCS is returned as is. A shaft or wheel
        /// operation gives its base LCS. A cylindrical, bevel or worm pair gives the LCS of member
        /// 0 or 1: pinion or gear base, pinion or wheel pitch cone tip, and worm or wheel base.
        /// Null input, another member index or any other object gives null.
        /// </summary>
        public static PointsLCS GetBindingLCSFromObject(Object3D parentObject, int entityIndex = 0)
        {
            if (parentObject == null)
            {
                return null;
            }

            if (parentObject is PointsLCS pointsLCS)
            {
                return pointsLCS;
            }

            if (parentObject is TFlex.Model.Model3D.ExternalOperation operation)
            {
                if (operation.ConstObject is TFlex.Gears.Plugin.ProxyObjects.ShaftOperation shaft)
                {
                    // The shaft's base LCS is returned only if it is a PointsLCS; otherwise the
                    // as-cast yields null.
                    return shaft.BaseLCS.Value as PointsLCS;
                }

                if (operation.ConstObject is TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel)
                {
                    return wheel.BaseLCS.Value;
                }

                if (operation.ConstObject is GearPair gearPair)
                {
                    if (entityIndex == 0)
                    {
                        return gearPair.PinionBaseLSC.Value;
                    }

                    if (entityIndex == 1)
                    {
                        return gearPair.GearBaseLSC.Value;
                    }

                    return null;
                }

                if (operation.ConstObject is BevelGearPair bevelGearPair)
                {
                    // Bevel members bind at their pitch cone tip LCS rather than at a base LCS.
                    if (entityIndex == 0)
                    {
                        return bevelGearPair.PinionPitchConeTipLSC.Value;
                    }

                    if (entityIndex == 1)
                    {
                        return bevelGearPair.WheelPitchConeTipLSC.Value;
                    }

                    return null;
                }

                if (operation.ConstObject is TFlex.Gears.Plugin.Worm.WormGearPair wormGearPair)
                {
                    if (entityIndex == 0)
                    {
                        return wormGearPair.WormBaseLSC.Value;
                    }

                    if (entityIndex == 1)
                    {
                        return wormGearPair.WheelBaseLSC.Value;
                    }

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Leading axis to use when binding to a gear member: Y for cylindrical pairs, Z for bevel
        /// pairs, X for the worm and Y for the worm wheel. Every other case, including plain
        /// geometry and worm indexes other than 0 or 1, gives X.
        /// </summary>
        public LeadingAxis GetGearLeadingAxis(Object3D parentObject, int entityIndex)
        {
            if (parentObject is TFlex.Model.Model3D.ExternalOperation operation)
            {
                if (operation.ConstObject is GearPair gearPair)
                {
                    return Connector.Wheel.LeadingAxis.Y;
                }

                if (operation.ConstObject is BevelGearPair bevelGearPair)
                {
                    return Connector.Wheel.LeadingAxis.Z;
                }

                if (operation.ConstObject is TFlex.Gears.Plugin.Worm.WormGearPair wormGearPair)
                {
                    if(entityIndex == 0)
                    {
                        return Connector.Wheel.LeadingAxis.X;
                    }
                    if(entityIndex == 1)
                    {
                        return Connector.Wheel.LeadingAxis.Y;
                    }
                }
            }

            return Connector.Wheel.LeadingAxis.X;
        }
        /// <summary>
        /// Zero-angle axis for the same cases: Z for cylindrical and worm pairs and X for bevel
        /// pairs. A bevel or worm index other than 0 or 1 falls through to the default X, as does
        /// any object that is not a gear pair.
        /// </summary>
        public LeadingAxis GetZeroAngleAxis(Object3D parentObject, int entityIndex)
        {
            if (parentObject is TFlex.Model.Model3D.ExternalOperation operation)
            {
                if (operation.ConstObject is GearPair gearPair)
                {
                    return Connector.Wheel.LeadingAxis.Z;
                }

                if (operation.ConstObject is BevelGearPair bevelGearPair)
                {
                    if(entityIndex == 0)
                    {
                        return Connector.Wheel.LeadingAxis.X;
                    }
                    if(entityIndex == 1)
                    {
                        return Connector.Wheel.LeadingAxis.X;
                    }
                }
                
                if (operation.ConstObject is TFlex.Gears.Plugin.Worm.WormGearPair wormGearPair)
                {
                    if (entityIndex == 0)
                    {
                        return Connector.Wheel.LeadingAxis.Z;
                    }
                    if (entityIndex == 1)
                    {
                        return Connector.Wheel.LeadingAxis.Z;
                    }
                }
            }

            return Connector.Wheel.LeadingAxis.X;
        }

        /// <summary>
        /// Returns false for every object and index, so bindings built from gears never have a
        /// reversed leading axis.
        /// </summary>
        public bool GetIfGearLeadingAxisReversed(Object3D parentObject, int entityIndex)
        {
            return false;
        }

        /// <summary>
        /// Only bevel pairs report a reversed zero-angle axis; cylindrical, worm and any other
        /// object give false.
        /// </summary>
        public bool GetIfZeroAngleAxisReversed(Object3D parentObject, int entityIndex)
        {
            if (parentObject is TFlex.Model.Model3D.ExternalOperation operation)
            {
                if (operation.ConstObject is GearPair gearPair)
                {
                    return false;
                }

                if (operation.ConstObject is BevelGearPair bevelGearPair)
                {
                    return true;
                }
                
                if (operation.ConstObject is TFlex.Gears.Plugin.Worm.WormGearPair wormGearPair)
                {
                    return false;
                }
            }

            return false;
        }
        
        /// <summary>
        /// True for any ExternalOperation, whatever plugin object it carries. Callers use it to
        /// decide whether axes come from the gear helpers or from the rim's stored leading axis.
        /// </summary>
        public bool IsBindingToGear(Object3D parentObject)
        {
            return parentObject is TFlex.Model.Model3D.ExternalOperation;
        }

        /// <summary>
        /// Fills the active hub's start or end shaft connection from the shaft's outer steps and
        /// selects the step whose name matches the first name the connection lists. Internal step
        /// locations return at once. The connection's index list becomes 0 to n-1 for n outer
        /// steps, and the matched step's id and Index are written to the connection and to the hub
        /// creation info.
        /// </summary>
        public void SetShaftData(TFlex.Gears.Plugin.ProxyObjects.ShaftOperation shaft, TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel,
            StepLocation stepLocation, WheelPositioningOnShaft wheelPositioiningOnShaft)

        {
            var indexName = string.Empty;
            var rimIndex = WheelCommand.IndexOfActiveEntity;
            var stepIndex = 0;
            var code = -1;

            // Only external steps are handled here; code 0 is the list selector passed to GetNames
            // and GetIndexes.
            if (stepLocation == StepLocation.External)
            {
                code = 0;
            }
            else
            {
                return;
            }

            // Refreshes the connection's part lists from the shaft before GetNames is read below.
            UpdateShaftParts(wheel, Document, rimIndex, wheelPositioiningOnShaft);
            var connectedDependency = default(ConnectedPluginEntity);
            var hubCreationInfo = default(HubCreationInfo);
            if (wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepStart)
            {
                connectedDependency = Input.Hub.ConnectedToStartPositioningMasters.Get(rimIndex, stepIndex) as ConnectedShaft;
                connectedDependency.BindingPosition = BindingPosition.Start;
                hubCreationInfo = Input.Hub.HubStartCreationInfos.Get(rimIndex, stepIndex);
                indexName = connectedDependency.GetNames(code).ElementAt(0);
                
                // The start side's reference becomes the shaft's base LCS at the active row and
                // step 0.
                Wheel.HubStartBindingArray.SetReference(shaft.BaseLCS.Value, WheelCommand.IndexOfActiveEntity, stepIndex);
            }
            else
            {
                connectedDependency = Input.Hub.ConnectedToEndPositioningMasters.Get(rimIndex, stepIndex) as ConnectedShaft;
                connectedDependency.BindingPosition = BindingPosition.End;
                hubCreationInfo = Input.Hub.HubEndCreationInfos.Get(rimIndex, stepIndex);
                indexName = connectedDependency.GetNames(code).ElementAt(0);

                Wheel.HubEndBindingArray.SetReference(shaft.BaseLCS.Value, WheelCommand.IndexOfActiveEntity, stepIndex);
            }

            // Example: a shaft with three outer steps leaves indexes [0, 1, 2] and
            // NumberOfPartsToConnect 3.
            connectedDependency.GetIndexes(code).Clear();

            for (int i = 0; i < shaft.Input.Geometry.OuterShaftSteps.List.Count; i++)
            {
                connectedDependency.GetIndexes(code).Add(i);
            }

            connectedDependency.NumberOfPartsToConnect = connectedDependency.GetIndexes(code).Count;
            // If no outer step has that name, both ids and the selected index become -1.
            hubCreationInfo.PositioningMasterParent.SelectedId = GetShaftStepIdByIndexName(shaft, indexName, stepLocation);
            connectedDependency.SelectedId = GetShaftStepIdByIndexName(shaft, indexName, stepLocation);
            connectedDependency.SelectedIndex = GetShaftStepIndexByIndexName(shaft, indexName, stepLocation);
            connectedDependency.SelectedPartId = hubCreationInfo.PositioningMasterParent.SelectedId;
        }

        /// <summary>
        /// Counterpart of SetShaftData for a hub positioned on another wheel's hub. Code 1 is the
        /// list selector passed to GetNames and GetIndexes, and entities other than Hub return at
        /// once. The indexes run over the connected wheel's hubs, and the hub matching the first
        /// listed name gives the stored id and row.
        /// </summary>
        public void SetConnectedWheelData(TFlex.Gears.Plugin.ProxyObjects.WheelOperation connectedWheel, TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel,
            WheelEntity wheelEntity, WheelPositioningOnShaft wheelPositioiningOnShaft)

        {
            var indexName = string.Empty;
            var rimIndex = WheelCommand.IndexOfActiveEntity;
            var stepIndex = 0;
            var code = 1;

            if (wheelEntity == WheelEntity.Hub)
            {
                code = 1;
            }
            else
            {
                return;
            }

            // Refreshes the connection's hub lists before GetNames is read below.
            UpdateConnectedWheelParts(wheel, Document, rimIndex, wheelPositioiningOnShaft);
            var connectedDependency = default(ConnectedWheel);
            var hubCreationInfo = default(HubCreationInfo);
            if (wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepStart)
            {
                connectedDependency = Input.Hub.ConnectedToStartPositioningMasters.Get(rimIndex, stepIndex) as ConnectedWheel;
                connectedDependency.BindingPosition = BindingPosition.Start;
                hubCreationInfo = Input.Hub.HubStartCreationInfos.Get(rimIndex, stepIndex);
                indexName = connectedDependency.GetNames(code).ElementAt(0);
                
                Wheel.HubStartBindingArray.SetReference(wheel.HubFragmentLCSArray.GetValue(0, stepIndex), WheelCommand.IndexOfActiveEntity, stepIndex);
            }
            else
            {
                connectedDependency = Input.Hub.ConnectedToEndPositioningMasters.Get(rimIndex, stepIndex) as ConnectedWheel;
                connectedDependency.BindingPosition = BindingPosition.End;
                hubCreationInfo = Input.Hub.HubEndCreationInfos.Get(rimIndex, stepIndex);
                indexName = connectedDependency.GetNames(code).ElementAt(0);

                Wheel.HubEndBindingArray.SetReference(wheel.HubFragmentLCSArray.GetValue(0, stepIndex), WheelCommand.IndexOfActiveEntity, stepIndex);
            }

            // Example: a connected wheel with two hubs leaves indexes [0, 1] and
            // NumberOfPartsToConnect 2.
            connectedDependency.GetIndexes(code).Clear();

            for (int i = 0; i < connectedWheel.Input.Hub.Count; i++)
            {
                connectedDependency.GetIndexes(code).Add(i);
            }

            connectedDependency.NumberOfPartsToConnect = connectedDependency.GetIndexes(code).Count;
            // If no hub of the connected wheel has that name, the ids and the selected index
            // become -1.
            hubCreationInfo.PositioningMasterParent.SelectedId = GetConnectedWheelHubIdByIndexName(connectedWheel, indexName, WheelEntity.Hub);
            connectedDependency.SelectedId = GetConnectedWheelHubIdByIndexName(connectedWheel, indexName, WheelEntity.Hub);
            connectedDependency.SelectedIndex = GetConnectedWheelHubIndexByIndexName(connectedWheel, indexName, WheelEntity.Hub);
            connectedDependency.SelectedPartId = hubCreationInfo.PositioningMasterParent.SelectedId;
        }
        
        /// <summary>
        /// Returns the id of the first outer step (for External) or internal step (otherwise) whose
        /// name equals indexName, or -1 when none matches.
        /// </summary>
        public int GetShaftStepIdByIndexName(TFlex.Gears.Plugin.ProxyObjects.ShaftOperation shaftOperation, string indexName, StepLocation stepLocation)
        {
            if (stepLocation == StepLocation.External)
            {
                foreach (var outerShaftStep in shaftOperation.Input.Geometry.OuterShaftSteps.List)
                {
                    if (outerShaftStep.Name == indexName)
                    {
                        return outerShaftStep.Id;
                    }
                }

                return -1;
            }

            foreach (var internalShaftStep in shaftOperation.Input.Geometry.InternalShaftSteps.List)
            {
                if (internalShaftStep.Name == indexName)
                {
                    return internalShaftStep.Id;
                }
            }

            return -1;
        }
        
        /// <summary>
        /// Returns the id of the step whose Index field equals stepIndex, searching outer or
        /// internal steps. It returns -1 for a null shaft and inputId when no step matches, so
        /// callers keep their stored id.
        /// </summary>
        public static int GetShaftStepIdByIndex(TFlex.Gears.Plugin.ProxyObjects.ShaftOperation shaftOperation, int stepIndex, StepLocation stepLocation, int inputId)
        {
            if(shaftOperation == null) 
            {
                return -1;
            }
            
            if (stepLocation == StepLocation.External)
            {
                foreach (var outerShaftStep in shaftOperation.Input.Geometry.OuterShaftSteps.List)
                {
                    if (outerShaftStep.Index == stepIndex)
                    {
                        return outerShaftStep.Id;
                    }
                }
            }

            else
            {
                foreach (var internalShaftStep in shaftOperation.Input.Geometry.InternalShaftSteps.List)
                {
                    if (internalShaftStep.Index == stepIndex)
                    {
                        return internalShaftStep.Id;
                    }
                }
            }

            return inputId;
        }
        
        /// <summary>
        /// Returns the connected wheel's hub id at hubIndex. A null wheel gives -1, and a hubIndex
        /// of -1 gives inputId unchanged.
        /// </summary>
        public static int GetConnectedWheelHubIdByIndex(TFlex.Gears.Plugin.ProxyObjects.WheelOperation connectedWheelOperation, int hubIndex, int inputId)
        {
            if(connectedWheelOperation == null) 
            {
                return -1;
            }
            
            if(hubIndex == -1) 
            {
                return inputId;
            }
            
            return connectedWheelOperation.Input.Hub.IDs[hubIndex];
        }
        
        /// <summary>
        /// Returns the position in Steps of the step with the given id, or -1 if no step has it.
        /// </summary>
        public static int GetShaftStepIndexById(ParentInformation parent, int stepId)
        {
            for (var i = 0; i < parent.Steps.Count; i++)
            {
                if (parent.Steps.ElementAt(i).Id == stepId)
                {
                    return i;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Same search as GetShaftStepIndexById, used for a connected wheel's hubs listed in Steps.
        /// </summary>
        public static int GetConnectedWheelHubIndexById(ParentInformation parent, int stepId)
        {
            for (var i = 0; i < parent.Steps.Count; i++)
            {
                if (parent.Steps.ElementAt(i).Id == stepId)
                {
                    return i;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Reverse of GetShaftStepIndexById: returns the id at a list position. It requires 0 &lt;=
        /// stepIndex &lt; Steps.Count, since ElementAt throws otherwise.
        /// </summary>
        public static int GetShaftStepIdByIndex(ParentInformation parent, int stepIndex)
        {
            return parent.Steps.ElementAt(stepIndex).Id;
        }
        
        /// <summary>
        /// Same lookup by list position; stepIndex is not read.
        /// </summary>
        public static int GetWheelHubIdByIndex(ParentInformation parent, int hubIndex, int stepIndex)
        {
            return parent.Steps.ElementAt(hubIndex).Id;
        }
        
        /// <summary>
        /// Returns the Index field of the first step with the given name, not its position in the
        /// list; -1 when no step matches.
        /// </summary>
        public int GetShaftStepIndexByIndexName(TFlex.Gears.Plugin.ProxyObjects.ShaftOperation shaftOperation, string indexName, StepLocation stepLocation)
        {
            if (stepLocation == StepLocation.External)
            {
                foreach (var outerShaftStep in shaftOperation.Input.Geometry.OuterShaftSteps.List)
                {
                    if (outerShaftStep.Name == indexName)
                    {
                        return outerShaftStep.Index;
                    }
                }

                return -1;
            }

            foreach (var internalShaftStep in shaftOperation.Input.Geometry.InternalShaftSteps.List)
            {
                if (internalShaftStep.Name == indexName)
                {
                    return internalShaftStep.Index;
                }
            }

            return -1;
        }
        
        /// <summary>
        /// Searches the given wheel's hubs by name and returns the first match's id. A non-hub
        /// entity or no match gives -1.
        /// </summary>
        public int GetConnectedWheelHubIdByIndexName(TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheelOperation, string indexName, WheelEntity wheelEntity)
        {

            if (wheelEntity == WheelEntity.Hub)
            {
                for (int i = 0; i < wheelOperation.Input.Hub.Count; i++)
                {
                    if (wheelOperation.Input.Hub.Names[i].Name == indexName)
                    {
                        return wheelOperation.Input.Hub.IDs[i];
                    }
                }

                return -1;
            }

            return -1;
        }
        
        /// <summary>
        /// Same search, returning the hub's row instead of its id.
        /// </summary>
        public int GetConnectedWheelHubIndexByIndexName(TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheelOperation, string indexName, WheelEntity wheelEntity)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                for (int i = 0; i < wheelOperation.Input.Hub.Count; i++)
                {
                    if (wheelOperation.Input.Hub.Names[i].Name == indexName)
                    {
                        return i;
                    }
                }

                return -1;
            }

            return -1;
        }

        /// <summary>
        /// Refreshes the shaft part lists of a hub's start or end connection. It returns when that
        /// side's connection Id is 0. Otherwise it resolves the id to an operation and, if that
        /// carries a ShaftOperation, refreshes its references and rebuilds the lists from its outer
        /// steps.
        /// </summary>
        public static void UpdateShaftParts(TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, Document document, int hubIndex, WheelPositioningOnShaft wheelPositioiningOnShaft)
        {
            var stepIndex = 0;
            // Picks the start or end connection of the hub's step 0 by positioning side.
            var connectedShaft = (wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepStart)
                ? wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex)
                : wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex);

            if (wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex).Id == 0 &&
                wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepStart)
            {
                return;
            }

            if (wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex).Id == 0 &&
                wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepEnd)
            {
                return;
            }

            var shaftOperation =
                document.GetObjectById(connectedShaft.Id) as TFlex.Model.Model3D.ExternalOperation;
            // Operations without a ShaftOperation leave the lists unchanged.
            if (shaftOperation?.ConstObject is TFlex.Gears.Plugin.ProxyObjects.ShaftOperation)
            {
                (shaftOperation.ConstObject as TFlex.Gears.Plugin.ProxyObjects.ShaftOperation)?.UpdateReferences(document);

                var shaft = shaftOperation?.ConstObject as TFlex.Gears.Plugin.ProxyObjects.ShaftOperation;

                UpdateConnectedShaftParts(shaft, wheel, hubIndex, wheelPositioiningOnShaft);
            }
        }

        /// <summary>
        /// Same refresh for a connection to another wheel. It rebuilds the hub lists only when the
        /// resolved operation carries a WheelOperation.
        /// </summary>
        public static void UpdateConnectedWheelParts(TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, Document document, int hubIndex, WheelPositioningOnShaft wheelPositioiningOnShaft)
        {
            var stepIndex = 0;
            var connectedWheel = (wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepStart)
                ? wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex)
                : wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex);

            if (wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex).Id == 0 &&
                wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepStart)
            {
                return;
            }

            if (wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex).Id == 0 &&
                wheelPositioiningOnShaft == WheelPositioningOnShaft.AlignStepEnd)
            {
                return;
            }
            
            var shaftOperation =
                document.GetObjectById(connectedWheel.Id) as TFlex.Model.Model3D.ExternalOperation;
            if (shaftOperation?.ConstObject is TFlex.Gears.Plugin.ProxyObjects.WheelOperation)
            {
                var connectedWheelOperation = shaftOperation?.ConstObject as TFlex.Gears.Plugin.ProxyObjects.WheelOperation;

                UpdateConnectedWheelHubParts(connectedWheelOperation, wheel, hubIndex, wheelPositioiningOnShaft);
            }
        }
        
        /// <summary>
        /// Rebuilds a shaft connection's part lists: one entry per outer step with its position,
        /// name and id. It then re-derives the selected part index from the stored part id.
        /// Connections that are not ConnectedShaft are left alone. Example: steps named A and B
        /// with ids 7 and 9 give parts [0, 1], names [A, B] and ids [7, 9].
        /// </summary>
        public static void UpdateConnectedShaftParts(TFlex.Gears.Plugin.ProxyObjects.ShaftOperation shaft, TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, int hubIndex, WheelPositioningOnShaft wheelPositioningOnShaft)
        {
            var stepIndex = 0;
            
            var connectedShaft = (wheelPositioningOnShaft == WheelPositioningOnShaft.AlignStepStart)
                ? wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex)
                : wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex);

            if (connectedShaft is not ConnectedShaft connectionDataShaft)
            {
                return;
            }
            // ResetParts runs before the lists are refilled from the shaft.
            connectionDataShaft.ResetParts();
            

            connectionDataShaft.NumberOfPartsToConnect = shaft.Input.Geometry.OuterShaftSteps.List.Count;
            for (var i = 0; i < connectionDataShaft.NumberOfPartsToConnect; i++)
            {
                connectionDataShaft.AvailableOuterParts.Add(i);
                connectionDataShaft.AvailableOuterPartNames.Add(shaft.Input.Geometry.OuterShaftSteps.List[i].Name);
                connectionDataShaft.AvailableOuterPartIds.Add(shaft.Input.Geometry.OuterShaftSteps.List[i].Id);
            }

            // The selected index is found again from the stored id after refilling, so the
            // selection follows its step by id.
            ResetShaftPartNameById(wheel, hubIndex, wheelPositioningOnShaft);
        }
        
        /// <summary>
        /// Same rebuild for a connection to another wheel: one entry per hub of the connected wheel
        /// with its row, name and id, followed by re-deriving the selected index from the stored
        /// id.
        /// </summary>
        public static void UpdateConnectedWheelHubParts(TFlex.Gears.Plugin.ProxyObjects.WheelOperation connectedWheel, TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, int hubIndex, WheelPositioningOnShaft wheelPositioningOnShaft)
        {
            var stepIndex = 0;
            
            var connectedWheelHub = (wheelPositioningOnShaft == WheelPositioningOnShaft.AlignStepStart)
                ? wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex)
                : wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex);

            if (connectedWheelHub is not ConnectedWheel connectionDataWheelHub)
            {
                return;
            }
            connectionDataWheelHub.ResetParts();
            
            connectionDataWheelHub.NumberOfPartsToConnect = connectedWheel.Input.Hub.Count;
            for (var i = 0; i < connectionDataWheelHub.NumberOfPartsToConnect; i++)
            {
                connectionDataWheelHub.AvailableHubs.Add(i);
                connectionDataWheelHub.AvailableHubNames.Add(connectedWheel.Input.Hub.Names[i].Name);
                connectionDataWheelHub.AvailableHubIds.Add(connectedWheel.Input.Hub.IDs[i]);
            }
            
            ResetWheelHubNameById(wheel, hubIndex, wheelPositioningOnShaft);
        }
        
        /// <summary>
        /// Sets SelectedPartIndex to the position whose id equals SelectedPartId. The loop does not
        /// stop at a match, so with duplicate ids the last one wins, and with no match the index
        /// keeps its previous value.
        /// </summary>
        public static void ResetShaftPartNameById(TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, int hubIndex, WheelPositioningOnShaft wheelPositioningOnShaft)
        {
            var stepIndex = 0;
            
            var connectedShaft = (wheelPositioningOnShaft == WheelPositioningOnShaft.AlignStepStart)
                ? wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex)
                : wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex);

            if (connectedShaft is not ConnectedShaft connectionDataShaft)
            {
                return;
            }

            for (int i = 0; i < connectionDataShaft.AvailableOuterParts.Count; i++)
            {
                if (connectionDataShaft.AvailableOuterPartIds[i] == connectionDataShaft.SelectedPartId)
                {
                    connectionDataShaft.SelectedPartIndex = i;
                }
            }
        }
        
        /// <summary>
        /// Same id-to-position lookup over a wheel connection's hub lists, with the same last-match
        /// and no-match behaviour.
        /// </summary>
        public static void ResetWheelHubNameById(TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, int hubIndex, WheelPositioningOnShaft wheelPositioningOnShaft)
        {
            var stepIndex = 0;
            
            var connectedWheel = (wheelPositioningOnShaft == WheelPositioningOnShaft.AlignStepStart)
                ? wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex)
                : wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex);

            if (connectedWheel is not ConnectedWheel connectionDataWheel)
            {
                return;
            }

            for (int i = 0; i < connectionDataWheel.AvailableHubs.Count; i++)
            {
                if (connectionDataWheel.AvailableHubIds[i] == connectionDataWheel.SelectedPartId)
                {
                    connectionDataWheel.SelectedPartIndex = i;
                }
            }

        }

        /// <summary>
        /// Updates the reference centre points and lengths of every hub and every rim from their
        /// binding references. It then sets AreLCSsOnSameAxis to true and returns true.
        /// </summary>
        internal static bool UpdateBindingLCSPositions(TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, Document document, TFlex.Gears.Plugin.Connector.Wheel.WheelTypeModelData wheelTypeModelData)
        {
            for (var index = 0; index < wheel.Input.Hub.Count; index++)
            {
                UpdateBindingLCSPosition(WheelPart.Hub, index, wheel, document);
            }

            for (var index = 0; index < wheel.Input.Rim.Count; index++)
            {
                UpdateBindingLCSPosition(WheelPart.Rim, index, wheel, document);
            }
            wheel.Input.AreLCSsOnSameAxis = true;
            return true;
        }

        /// <summary>
        /// Checks that a hub's start binding LCS lies on the same axis as the leading LCS,
        /// comparing the model's leading axis with the hub LCS's X axis. It returns false only for
        /// a hub whose start reference is a PointsLCS off that axis. Rims, hubs without a start
        /// reference, non-LCS references and out-of-range hub indexes all pass.
        /// </summary>
        internal static bool CheckBindingLCSPosition(WheelPart entity, int entityIndex, TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, Document document)
        {
            var currentLCS = default(PointsLCS);
            var leadingLCS = WheelGenerator.GetLeadingLCS(document, wheel);

            var stepIndex = 0;
            switch (entity)
            {
                case WheelPart.Hub:
                    // A hub index beyond the start binding array is treated as nothing to check.
                    if (wheel.HubStartBindingArray.Count() <= entityIndex)
                    {
                        break;
                    }
                    currentLCS = wheel.HubStartBindingArray.GetValue(entityIndex, stepIndex) == null
                        ? null
                        : wheel.HubStartBindingArray.GetValue(entityIndex, stepIndex) as PointsLCS;
                    if (currentLCS != null &&
                        !GearingAndJointHelper.AreLCSsOnSameAxis(leadingLCS,
                            wheel.Input.Model.LeadingAxis,
                            currentLCS, 
                            Connector.Wheel.LeadingAxis.X))
                    {
                        return false;
                    }

                    break;
                case WheelPart.Rim:
                    break;
            }

            return true;
        }

        /// <summary>
        /// For one hub or rim, turns its start and end binding references into centre points in
        /// millimetres, stores them as its reference start and end centre coordinates, and sets its
        /// length to the distance between them when both exist. Example: centres at x = 0 and x =
        /// 40 set the length to 40. A start reference with no findable centre stops the method, so
        /// the end point is not updated either.
        /// </summary>
        internal static void UpdateBindingLCSPosition(WheelPart entity, int entityIndex, TFlex.Gears.Plugin.ProxyObjects.WheelOperation wheel, Document doc)
        {
            var stepIndex = 0;
            var startPosition = default(TFlex.Model.Model3D.Geometry.Point3D);
            var endPosition = default(TFlex.Model.Model3D.Geometry.Point3D);
            switch (entity)
            {
                case WheelPart.Hub:
                    if (wheel.HubStartBindingArray.GetValue(entityIndex, stepIndex) != null)
                    {
                        startPosition = GetBindingEntityCenterPoint(
                            wheel.HubStartBindingArray.GetValue(entityIndex, stepIndex), 
                            wheel.Input.Model.BindingMaster.LeadingBinding,
                            doc);
                        if (startPosition == null)
                        {
                            break;
                        }
                        // Stored coordinates are in millimetres, as GetBindingEntityCenterPoint
                        // returns them.
                        wheel.Input.Hub.ReferenceStartCenterPointX.Parameters.ElementAt(entityIndex).Set(startPosition.X);
                        wheel.Input.Hub.ReferenceStartCenterPointY.Parameters.ElementAt(entityIndex).Set(startPosition.Y);
                        wheel.Input.Hub.ReferenceStartCenterPointZ.Parameters.ElementAt(entityIndex).Set(startPosition.Z);
                    }

                    if (wheel.HubEndBindingArray.GetValue(entityIndex, stepIndex) != null)
                    {
                        endPosition = GetBindingEntityCenterPoint(
                            wheel.HubEndBindingArray.GetValue(entityIndex, stepIndex),
                            wheel.Input.Model.BindingMaster.LeadingBinding,
                            doc);
                        if (endPosition == null)
                        {
                            break;
                        }
                        wheel.Input.Hub.ReferenceEndCenterPointX.Parameters.ElementAt(entityIndex).Set(endPosition.X);
                        wheel.Input.Hub.ReferenceEndCenterPointY.Parameters.ElementAt(entityIndex).Set(endPosition.Y);
                        wheel.Input.Hub.ReferenceEndCenterPointZ.Parameters.ElementAt(entityIndex).Set(endPosition.Z);
                    }

                    // The length is written only when both ends resolved in this call; otherwise
                    // the previous length is kept.
                    if (startPosition != null && endPosition != null)
                    {
                        wheel.Input.Hub.Lengths.Parameters.ElementAt(entityIndex).Value = startPosition.Distance(endPosition);
                    }

                    break;
                case WheelPart.Rim:
                    // Rim start centres go to ReferenceCenterPoint X, Y and Z, and end centres to
                    // ReferenceEndCenterPoint X, Y and Z.
                    if (wheel.RimStartBindingArray.GetValue(entityIndex, stepIndex) != null)
                    {
                        startPosition = GetBindingEntityCenterPoint(
                            wheel.RimStartBindingArray.GetValue(entityIndex, stepIndex), 
                            wheel.Input.Model.BindingMaster.LeadingBinding,
                            doc);
                        if (startPosition == null)
                        {
                            break;
                        }
                        wheel.Input.Rim.ReferenceCenterPointX.Parameters.ElementAt(entityIndex).Set(startPosition.X);
                        wheel.Input.Rim.ReferenceCenterPointY.Parameters.ElementAt(entityIndex).Set(startPosition.Y);
                        wheel.Input.Rim.ReferenceCenterPointZ.Parameters.ElementAt(entityIndex).Set(startPosition.Z);
                    }

                    if (wheel.RimEndBindingArray.GetValue(entityIndex, stepIndex) != null)
                    {
                        endPosition = GetBindingEntityCenterPoint(
                            wheel.RimEndBindingArray.GetValue(entityIndex, stepIndex), 
                            wheel.Input.Model.BindingMaster.LeadingBinding,
                            doc);
                        if (endPosition == null)
                        {
                            break;
                        }
                        wheel.Input.Rim.ReferenceEndCenterPointX.Parameters.ElementAt(entityIndex).Set(endPosition.X);
                        wheel.Input.Rim.ReferenceEndCenterPointY.Parameters.ElementAt(entityIndex).Set(endPosition.Y);
                        wheel.Input.Rim.ReferenceEndCenterPointZ.Parameters.ElementAt(entityIndex).Set(endPosition.Z);
                    }

                    if (startPosition != null && endPosition != null)
                    {
                        wheel.Input.Rim.Lengths.Parameters.ElementAt(entityIndex).Value = startPosition.Distance(endPosition);
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns the centre point of a binding reference in millimetres. An LCS gives its origin.
        /// A node gives its projection onto the leading binding's chosen axis. A circular edge
        /// gives its circle centre, and a face gives the centre of its first circular edge. A shaft
        /// operation gives its base LCS origin. Other objects, faces or edges without circles,
        /// non-shaft operations and a missing leading LCS give null.
        /// </summary>
        internal static TFlex.Model.Model3D.Geometry.Point3D GetBindingEntityCenterPoint(Object3D entity, WheelBinding leadingBinding, Document document)
        {
            // Finds center point
            switch (entity)
            {
                case LCS lcs:
                {
                    // Every point returned by this method passes through ConvertToMillimeters.
                    var result = new TFlex.Model.Model3D.Geometry.Point3D(
                        Connector.Wheel.Utilities.ConvertToMillimeters(lcs.Geometry.Origin.X),
                        Connector.Wheel.Utilities.ConvertToMillimeters(lcs.Geometry.Origin.Y),
                        Connector.Wheel.Utilities.ConvertToMillimeters(lcs.Geometry.Origin.Z));
                    return result;
                }
                case Node3D node3d:
                {

                    BaseAxis baseAxis = null;
                    // For nodes the leading binding's LCS is resolved in the document; without it
                    // no centre is returned.
                    var leadingLCS = document.GetObjectById((ObjectId)leadingBinding.LCSId) as PointsLCS;
                  
                    if(leadingLCS == null)
                    {
                        return null;
                    }
                    
                    // Y and Z choose those axes of the leading LCS; X and any other value fall to
                    // the X axis.
                    switch (leadingBinding.LeadingAxis)
                    {
                        
                        case LeadingAxis.Y:
                        {
                            baseAxis = leadingLCS.Geometry.AxisY;
                            break;
                        }

                        case LeadingAxis.Z:
                        {
                            baseAxis = leadingLCS.Geometry.AxisZ;
                            break;
                        }

                        default:
                        {
                            baseAxis = leadingLCS.Geometry.AxisX;
                            break;
                        }
                    }

                    // Using the projection instead of the node itself places the returned centre
                    // on the chosen leading LCS axis.
                    var pointProjection = baseAxis.PointProjection(node3d.Geometry.Point);

                    var result = new TFlex.Model.Model3D.Geometry.Point3D(
                        Connector.Wheel.Utilities.ConvertToMillimeters(pointProjection.X),
                        Connector.Wheel.Utilities.ConvertToMillimeters(pointProjection.Y),
                        Connector.Wheel.Utilities.ConvertToMillimeters(pointProjection.Z));

                    return result;
                }
                case TopolReference topolReference:
                    switch (topolReference.Topol)
                    {
                        case ModelFace baseFace:
                            // Faces are scanned edge by edge and the first circular edge found
                            // gives the centre; a face with none gives null.
                            foreach (ModelEdge baseEdge in baseFace.Edges)
                            {
                                if (baseEdge.Curve is CircleCurve circleCurve)
                                {
                                    var centerPoint = circleCurve.Center;
                                    var result = new TFlex.Model.Model3D.Geometry.Point3D(
                                        Connector.Wheel.Utilities.ConvertToMillimeters(centerPoint.X),
                                        Connector.Wheel.Utilities.ConvertToMillimeters(centerPoint.Y),
                                        Connector.Wheel.Utilities.ConvertToMillimeters(centerPoint.Z));

                                    return result;
                                }
                            }

                            break;
                        case TFlex.Model.Model3D.Geometry.ModelEdge modelEdge:
                            if (modelEdge.Curve is CircleCurve circleCurve1)
                            {
                                var position = circleCurve1.Center;
                                var result = new TFlex.Model.Model3D.Geometry.Point3D(
                                    Connector.Wheel.Utilities.ConvertToMillimeters(position.X), 
                                    Connector.Wheel.Utilities.ConvertToMillimeters(position.Y),
                                    Connector.Wheel.Utilities.ConvertToMillimeters(position.Z));
                                return result;
                            }

                            break;
                    }

                    break;
                case TFlex.Model.Model3D.ExternalOperation externalOperation:
                {
                    // Only shaft operations give a centre; other operations fall through to null.
                    if (externalOperation.ConstObject is ShaftOperation shaft)
                    {
                        var position = shaft.BaseLCS.Value.Geometry.Origin;
                        var result = new TFlex.Model.Model3D.Geometry.Point3D(
                            Connector.Wheel.Utilities.ConvertToMillimeters(position.X),
                            Connector.Wheel.Utilities.ConvertToMillimeters(position.Y),
                            Connector.Wheel.Utilities.ConvertToMillimeters(position.Z));

                        return result;
                    }

                    break;
                }
                default:
                    return null;
            }

            return null;
        }

        /// <summary>
        /// Обработка изменений списка элементов
        /// </summary>
        /// <param name="eventArgs">Аргументы события</param>
        private void OnElementListChanges(EventArgs eventArgs)
        {
            // A selection change moves the active kind's selection to the last newly selected row
            // and reloads the dialog. With no new rows LastOrDefault gives 0, so row 0 is chosen.
            // A standard list button event, such as insert or delete, goes to OnButtonClicked;
            // events without a standard button are ignored.
            if (eventArgs is TFlex.Dialogs.ListControlSelectionChangedEventArgs simpleListArgs)
            {
                var selectedIndex = simpleListArgs.NewSelectedRows.LastOrDefault();

                SetElementData(selectedIndex);

                LoadInput();
            }
            else if (eventArgs is DialogEvents.SimpleListButtonArgs buttonClickArgs)
            {
                if (buttonClickArgs.StandardButton.HasValue)
                {
                    OnButtonClicked(buttonClickArgs.StandardButton.Value);
                }
            }
        }

        /// <summary>
        /// Records the chosen row on the slot dialog only; no input changes here.
        /// </summary>
        private void OnMasterElementChanged(TFlex.Dialogs.SimpleListControl listControl)
        {
            var selectedIndex = listControl.SelectedRow;

            WheelDialog.EditGeometryDialog.SlotDialog.SlotMainGeometryDialog.MasterElementSelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Получение данных элемента
        /// </summary>
        /// <returns>Данные элемента</returns>
        private SelectionElementData GetElementData()
        {
            // Returns the selection record for the active tab's element kind. Any other
            // ActiveElementType throws ArgumentOutOfRangeException.
            switch (SelectionData.ActiveElementType)
            {
                case ActiveElementType.Rim:     return SelectionData.Rim;
                case ActiveElementType.Slot:    return SelectionData.Slot;
                case ActiveElementType.Hub:     return SelectionData.Hub;
                case ActiveElementType.Spokes:  return SelectionData.Spokes;
                case ActiveElementType.Disk:    return SelectionData.Disk;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Установка данных элемента
        /// </summary>
        /// <param name="selectedIndex">Выбранный индекс</param>
        private void SetElementData(int selectedIndex)
        {
            // Moves the active kind's selection to selectedIndex and, if that row exists, its id.
            // Rims and hubs first keep their previous index in SelectedElementIndexToDelete. A row
            // that does not exist still changes the index but leaves the old id in place. An
            // unknown element type throws.
            switch (SelectionData.ActiveElementType)
            {
                case ActiveElementType.Rim:
                    SelectionData.Rim.SelectedElementIndexToDelete = SelectionData.Rim.SelectedElementIndex;
                    SelectionData.Rim.SelectedElementIndex = selectedIndex;
                    if (Wheel.Input.Rim.DoesExist(selectedIndex))
                    {
                        SelectionData.Rim.SelectedElementId = Wheel.Input.Rim.IDs[selectedIndex];
                    }

                    break;
                case ActiveElementType.Slot:
                    SelectionData.Slot.SelectedElementIndex = selectedIndex;
                    if (Wheel.Input.Slot.DoesExist(selectedIndex))
                    {
                        SelectionData.Slot.SelectedElementId = Wheel.Input.Slot.IDs[selectedIndex];
                    }

                    break;
                case ActiveElementType.Hub:
                    SelectionData.Hub.SelectedElementIndexToDelete = SelectionData.Hub.SelectedElementIndex;
                    SelectionData.Hub.SelectedElementIndex = selectedIndex;
                    if (Wheel.Input.Hub.DoesExist(selectedIndex))
                    {
                        SelectionData.Hub.SelectedElementId = Wheel.Input.Hub.IDs[selectedIndex];
                    }

                    break;
                case ActiveElementType.Spokes:
                    SelectionData.Spokes.SelectedElementIndex = selectedIndex;
                    if (Wheel.Input.Spokes.DoesExist(selectedIndex))
                    {
                        SelectionData.Spokes.SelectedElementId = Wheel.Input.Spokes.IDs[selectedIndex];
                    }

                    break;
                case ActiveElementType.Disk:
                    SelectionData.Disk.SelectedElementIndex = selectedIndex;
                    if (Wheel.Input.Disk.DoesExist(selectedIndex))
                    {
                        SelectionData.Disk.SelectedElementId = Wheel.Input.Disk.IDs[selectedIndex];
                    }

                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Handles the update and release buttons. An update button opens an edit of the connected
        /// gear or joint operation, with input data built from this wheel, and for a key joint also
        /// passes the hub geometry and subscribes to its exit. A release button clears the hub's
        /// start or end reference and binding, then reloads and recalculates.
        /// </summary>
        private void OnButtonPressed(ButtonControl button)
        {
            // The row and element type come from the active tab, so each button acts on the
            // element selected there.
            var activeEntityIndex = GetElementData().SelectedElementIndex;
            var entityIndex = 0;
            var activeElementType = SelectionData.ActiveElementType;
            var wheelPartModificationInput =
                new WheelPartModificationInput(Wheel, activeElementType, activeEntityIndex, entityIndex, Document);
            var activeEntityId = GetActiveElementId(activeElementType, activeEntityIndex);
            var activeOperation = default(TFlex.Model.Model3D.ExternalOperation);

            var documentChangeHandler = Wheel.DocumentChangeHandler;

            var jointGearingInputData = default(JointGearingInputData);

            var proxyObjectId = GetProxyObjectId(button, wheelPartModificationInput);
            if (button == WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.ConnectedGearMasterGroup
                    .UpdateConnectedEntityButton)
            {
                // Update buttons give InputDataConnector the result of TransferHolderForward on
                // the change handler, while release buttons give it the handler itself.
                jointGearingInputData = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.InputDataConnector(wheelPartModificationInput, Document, WheelCommand.ExternalOperation, documentChangeHandler?.TransferHolderForward());
                activeOperation = Wheel.GetGearExternalOperation(Document, activeEntityIndex, entityIndex);
                // The edit inherits the IsDependent flag from the rim's start creation info.
                jointGearingInputData.IsDependent = Input.Rim.RimStartCreationInfos.Get(activeEntityIndex, entityIndex).GearParent.IsDependent;
                PluginCommand = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.Edit(activeOperation, Document, jointGearingInputData);
                // Recalculates without SaveInput after the edit has been opened.
                RunIntermediateRecalculation(false);
            }
            else if (button == WheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.ConnectedCommandMasterGroup
                         .UpdateConnectedEntityButton)
            {
                jointGearingInputData = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.InputDataConnector(wheelPartModificationInput, Document, WheelCommand.ExternalOperation, documentChangeHandler?.TransferHolderForward());
                activeOperation = Wheel.GetConnectorExternalOperation(Document, activeEntityIndex, entityIndex);
                PluginCommand = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.Edit(activeOperation, Document, jointGearingInputData);
                RunIntermediateRecalculation(false);

                var typeOfCommand = Input.Hub.TypeOfCommandOnHubs.Get(activeEntityIndex, entityIndex);
                if (typeOfCommand == TypeOfCommandOnHub.Key)
                {
                    // For key joints a separate edit command is created and given the hub's inner
                    // and outer diameters and length. The shaft's outer diameter is the hub's
                    // inner diameter, its inner diameter and length are 0, and the binding LCS is
                    // the hub fragment LCS. Its exit copies the key offsets back.
                    var command = new TFlex.Gears.Plugin.KeyJoints.EditKeyJointCommand(activeOperation);
                    command.SetInputDataForSubcommand(new Connector.Wheel.InputDataForSubCommand()
                     {
                        HubInnerDiameter = Wheel.Input.Hub.InnerDiameters.GetParameter(activeEntityIndex),
                        HubOuterDiameter = Wheel.Input.Hub.OuterDiameters.GetParameter(activeEntityIndex),
                        HubLength = Wheel.Input.Hub.Lengths.GetParameter(activeEntityIndex),
                        ShaftInnerDiameter = 0,
                        ShaftOuterDiameter = Wheel.Input.Hub.InnerDiameters.GetParameter(activeEntityIndex),
                        ShaftLength = 0,
                        SubCommandSide = EntitySide.Inner,
                        BindingLCS = Wheel.HubFragmentLCSArray.GetValue(activeEntityIndex, entityIndex),
                        LeadingAxis = Input.Model.LeadingAxis
                    });
                    
                    command.Exit += ConnectedCommand_EditExit;
                }
            }
            else if (button == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup.PluginEntityReleaseButton)
            {
                jointGearingInputData = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.InputDataConnector(wheelPartModificationInput, Document, WheelCommand.ExternalOperation, documentChangeHandler);
                // The start reference is cleared first, then the binding is removed from the hub
                // by row, then the dialog reloads and the model is recalculated.
                Wheel.HubStartBindingArray.SetReference(null, activeEntityIndex, entityIndex);
                Wheel.Input.DeleteBindingFromHub(activeEntityIndex, BindingPosition.Start);
                LoadInput();
                RunIntermediateRecalculation();
            }
            else if (button == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityEndBindingGroup.PluginEntityReleaseButton)
            {
                jointGearingInputData =
                    TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.InputDataConnector(wheelPartModificationInput, Document, WheelCommand.ExternalOperation, documentChangeHandler);
                Wheel.HubEndBindingArray.SetReference(null, activeEntityIndex, entityIndex);
                Wheel.Input.DeleteBindingFromHub(activeEntityIndex, BindingPosition.End);
                LoadInput();
                RunIntermediateRecalculation();
            }
        }

        /// <summary>
        /// Handles the create buttons and the subcommand button. For gears it switches the rim to
        /// MoveGearToWheel, shows that mode, starts a pick on the gear selector and creates a gear
        /// command of the kind matching the rim. For joints it starts a pick on the command
        /// selector and creates the joint command. The subcommand button only starts a pick on the
        /// hub start selector.
        /// </summary>
        private void OnButtonPressed(ObjectSelectControlButton button)
        {
            var activeEntityIndex = GetElementData().SelectedElementIndex;
            var entityIndex = 0;
            var activeElementType = SelectionData.ActiveElementType;
            var wheelPartModificationInput =
                new WheelPartModificationInput(Wheel, activeElementType, activeEntityIndex, entityIndex, Document);
            
            var activeEntityId = GetActiveElementId(activeElementType, activeEntityIndex);
            
            var documentChangeHandler = Wheel.DocumentChangeHandler;
            
            var jointGearingInputData = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.InputDataConnector(wheelPartModificationInput, Document, WheelCommand.ExternalOperation, documentChangeHandler?.TransferHolderForward());
            var proxyObjectId = GetProxyObjectId(button, wheelPartModificationInput);
            if (button == WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.ConnectedGearMasterGroup
                    .CreateConnectedEntityButton)
            {
                // Меняем значение на перенос передачи ко зубчатому колесу
                Wheel.Input.Rim.TypeOfBindingWithGears.Set(activeEntityIndex, entityIndex,
                    TypeOfBindingWithGear.MoveGearToWheel);
                
                // Обновляем интерфейс
                WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.TypeOfBindingWithGearSelect.Load(
                    Wheel.Input.Rim.TypeOfBindingWithGears.Get(activeEntityIndex, entityIndex));
                // Starting the pick on the gear selector here puts it in the state that
                // OnSelectControlChanged treats as a new edit.
                WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.ConnectedGearMasterGroup.GearFragmentSelect
                    .BeginUserInsert(0);
                
                // Создаем команду для создания передачи
                PluginCommand = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.Create(proxyObjectId, Document, jointGearingInputData, Wheel.Operation);
                // Gear creation passes Wheel.Operation as the last argument, joint creation
                // WheelCommand.ExternalOperation. The Exit handler is attached only when a command
                // was created.
                if (PluginCommand != null)
                {
                    PluginCommand.Exit += GearCommand_Exit;
                }
            }
            else if (button == WheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.ConnectedCommandMasterGroup
                         .CreateConnectedEntityButton)
            {
                // Same pick-then-create pattern for hub joints; ConnectedCommand_Exit picks up the
                // result.
                WheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.ConnectedCommandMasterGroup
                    .CommandProxySelect.BeginUserInsert(0);
                PluginCommand = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.Create(proxyObjectId, Document, jointGearingInputData, WheelCommand.ExternalOperation);
                if (PluginCommand != null)
                {
                    PluginCommand.Exit += ConnectedCommand_Exit;
                }
            }
            
            else if (button == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup
                         .SubCommandEvokeButton)
            {
                // Only starts the pick; the rest happens when the user selects an object.
                WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup
                    .CircleEdgeOrLCSSelect.BeginUserInsert(0);
            }
        }
         
        /// <summary>
        /// When the hub start or end object selector itself reports a change, that side's reference
        /// and binding are cleared and the dialog reloads. Other selectors change nothing here.
        /// </summary>
        private void OnButtonPressed(ObjectSelectControl button)
        {
            
            var activeEntityIndex = GetElementData().SelectedElementIndex;
            var entityIndex = 0;
            var activeElementType = SelectionData.ActiveElementType;
            var wheelPartModificationInput =
                new WheelPartModificationInput(Wheel, activeElementType, activeEntityIndex, entityIndex, Document);
            var activeEntityId = GetActiveElementId(activeElementType, activeEntityIndex);
            var documentChangeHandler = Wheel.DocumentChangeHandler;
            TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.InputDataConnector(wheelPartModificationInput, Document, WheelCommand.ExternalOperation, documentChangeHandler);
            if (button == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup
                    .ObjectSelected)
            {
                Wheel.HubStartBindingArray.SetReference(null, activeEntityIndex, entityIndex);
                Wheel.Input.DeleteBindingFromHub(activeEntityIndex, BindingPosition.Start);
                LoadInput();
            }
            else if (button == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityEndBindingGroup
                         .ObjectSelected)
            {
                Wheel.HubEndBindingArray.SetReference(null, activeEntityIndex, entityIndex);
                Wheel.Input.DeleteBindingFromHub(activeEntityIndex, BindingPosition.End);
                LoadInput();
            }
        }

        /// <summary>
        /// Maps the rim update button to the gearing proxy id for the rim's gear kind, and the hub
        /// update button to the key or spline joint proxy id. Anything else, including other gear
        /// or command kinds, gives 0.
        /// </summary>
        private TFProxyObjectsId GetProxyObjectId(ButtonControl button, WheelPartModificationInput wheelPartModificationInput)
        {
            if (button == WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.ConnectedGearMasterGroup.UpdateConnectedEntityButton)
            {
                switch (wheelPartModificationInput.TypeOfGearOnRim)
                {
                    case TypeOfGearOnRim.Cylindrical:
                        return TFProxyObjectsId.Gearing;
                    case TypeOfGearOnRim.Bevel:
                        return TFProxyObjectsId.BevelGearing;
                    case TypeOfGearOnRim.Worm:
                        return TFProxyObjectsId.WormGearing;
                }
            }

            if (button == WheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.ConnectedCommandMasterGroup.UpdateConnectedEntityButton)
            {
                switch (wheelPartModificationInput.TypeOfCommandOnHub)
                {
                    case TypeOfCommandOnHub.Key:
                        return TFProxyObjectsId.KeyJoint;
                    case TypeOfCommandOnHub.Spline:
                        return TFProxyObjectsId.SplineJoint;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Same mapping for the create buttons, where a hub can also get a fit joint.
        /// </summary>
        private TFProxyObjectsId GetProxyObjectId(ObjectSelectControlButton button, WheelPartModificationInput wheelPartModificationInput)
        {
            if (button == WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.ConnectedGearMasterGroup
                    .CreateConnectedEntityButton)
            {
                switch (wheelPartModificationInput.TypeOfGearOnRim)
                {
                    case TypeOfGearOnRim.Cylindrical:
                        return TFProxyObjectsId.Gearing;
                    case TypeOfGearOnRim.Bevel:
                        return TFProxyObjectsId.BevelGearing;
                    case TypeOfGearOnRim.Worm:
                        return TFProxyObjectsId.WormGearing;
                }
            }

            if (button == WheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.ConnectedCommandMasterGroup
                    .CreateConnectedEntityButton)
            {
                switch (wheelPartModificationInput.TypeOfCommandOnHub)
                {
                    case TypeOfCommandOnHub.Key:
                        return TFProxyObjectsId.KeyJoint;
                    case TypeOfCommandOnHub.Spline:
                        return TFProxyObjectsId.SplineJoint;
                    case TypeOfCommandOnHub.Fit:
                        return TFProxyObjectsId.FitJoint;
                }
            }

            return 0;
        }
        
        /// <summary>
        /// Takes the operation produced by the finished gear subcommand, choosing the command type
        /// by the rim's gear kind. The operation is passed to OnObjectSelected and recorded in
        /// SubCommands, so it can be deleted if the connection is later removed while not engaged.
        /// A missing operation ends the handler.
        /// </summary>
        private void GearCommand_Exit(object sender, ExitEventArgs e)
        {
            var activeEntityIndex = GetElementData().SelectedElementIndex;
            var entityIndex = 0;
            var masterOperation = default(TFlex.Model.Model3D.ExternalOperation);
            switch (Input.Rim.TypeOfGearOnRims.Get(activeEntityIndex, entityIndex))
            {
                case TypeOfGearOnRim.Cylindrical:
                    masterOperation = (PluginCommand as GearCommand).GearPair.Operation;
                    break;
                case TypeOfGearOnRim.Bevel:
                    masterOperation = (PluginCommand as TFlex.Gears.Plugin.Bevel.BaseBevelGearingCommand).BevelGear.Operation;
                    break;
                case TypeOfGearOnRim.Worm:
                    masterOperation =
                        (PluginCommand as TFlex.Gears.Plugin.Worm.BaseWormGearingCommand).Object.Operation;
                    break;
            }
            if (masterOperation == null)
            {
                return;
            }

            // OnObjectSelected uses whatever InputState is armed at this moment to decide how the
            // new gear is bound.
            OnObjectSelected(masterOperation);
            SubCommands.Add(masterOperation);
        }
        
        /// <summary>
        /// Finishes a created key or spline joint. Its owner operation goes through
        /// OnObjectSelected, and the operation is recorded in SubCommands. For keys, the hub inner
        /// diameter takes the shaft diameter from the assembly of the key's type, a parallel key is
        /// set to build more than the key alone, and five offset and rotation values are copied
        /// into the hub's key connection data. The dialog reloads at the end.
        /// </summary>
        private void ConnectedCommand_Exit(object sender, ExitEventArgs e)
        {
            var activeEntityIndex = GetElementData().SelectedElementIndex;
            var entityIndex = 0;

            // Nothing to finish when no command was created.
            if (PluginCommand == null)
            {
                return;
            }
            
            var typeOfCommand = Input.Hub.TypeOfCommandOnHubs.Get(activeEntityIndex, entityIndex);
            switch (typeOfCommand)
            {
                case TypeOfCommandOnHub.Key:
                    // The key joint's owner must be an ExternalOperation; otherwise the handler
                    // returns before any data is copied.
                    var masterOperation = ((PluginCommand as TFlex.Gears.Plugin.KeyJoints.CreateKeyJointCommand).Object.Owner as TFlex.Model.Model3D.ExternalOperation);
                    if (masterOperation == null)
                    {
                        return;
                    }
                    
                    var keyJoint = masterOperation.ConstObject as TFlex.Gears.Plugin.ProxyObjects.KeyJoint;
                    OnObjectSelected((PluginCommand as TFlex.Gears.Plugin.KeyJoints.CreateKeyJointCommand).Object.Owner);
                    SubCommands.Add(masterOperation);
                    
                    // The hub bore follows the shaft diameter of the key assembly that matches the
                    // key's type.
                    switch (keyJoint.Input.CommonParameters.KeyType)
                    {
                        case Key.KeyType.Parallel:
                            keyJoint.Input.ParallelKey.Model.CreateOnlyKey = false;
                            Input.Hub.InnerDiameters.Parameters[activeEntityIndex].Value = keyJoint.Input.ParallelKey.Assembly.ShaftDiameter.Value;
                            break;
                        case Key.KeyType.Woodruff:
                            Input.Hub.InnerDiameters.Parameters[activeEntityIndex].Value = keyJoint.Input.Woodruff.Assembly.ShaftDiameter.Value;
                            break;
                        case Key.KeyType.Taper:
                            Input.Hub.InnerDiameters.Parameters[activeEntityIndex].Value = keyJoint.Input.Taper.Assembly.ShaftDiameter.Value;
                            break;
                        case Key.KeyType.Tangential:
                            Input.Hub.InnerDiameters.Parameters[activeEntityIndex].Value = keyJoint.Input.Tangential.Assembly.ShaftDiameter.Value;
                            break;
                        case Key.KeyType.Cylindrical:
                            Input.Hub.InnerDiameters.Parameters[activeEntityIndex].Value = keyJoint.Input.Cylindrical.Assembly.ShaftDiameter.Value;
                            break;
                    }
                    // Copies the lateral, tangential and axial offsets, the rotation along the
                    // axis and the additional axial offset; the lateral and tangential rotations
                    // are copied only by ConnectedCommand_EditExit.
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).OffsetLateral = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.OffsetLateral;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).OffsetTangential = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.OffsetTangential;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).OffsetAlongAxis = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).RotationAlongAxis = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.RotationAlongAxis;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).AdditionalOffsetAlongAxis = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.AdditionalOffsetAlongAxis;
                    break;
                
                case TypeOfCommandOnHub.Spline:
                    var masterOperationSpline = (PluginCommand as TFlex.Gears.Plugin.SplineJoints.CreateSplineJointCommand).Object.Operation;
                    OnObjectSelected((PluginCommand as TFlex.Gears.Plugin.SplineJoints.CreateSplineJointCommand).Object
                        .Owner);
                    SubCommands.Add(masterOperationSpline);
                    break;
            }

            // Reloads the whole dialog from this handler after the new connection is in place.
            WheelDialog.UpdateData(this);
        }     
        
        /// <summary>
        /// After a key joint edit, copies all seven offset and rotation values of its hub
        /// connection data into this hub's record. Other joint types copy nothing.
        /// </summary>
        private void ConnectedCommand_EditExit(object sender, ExitEventArgs e)
        {
            
            var activeEntityIndex = GetElementData().SelectedElementIndex;
            var entityIndex = 0;
            var typeOfCommand = Input.Hub.TypeOfCommandOnHubs.Get(activeEntityIndex, entityIndex);
            switch (typeOfCommand)
            {
                case TypeOfCommandOnHub.Key:
                    // The edited joint is found again through the hub's stored connector operation
                    // rather than through the sender.
                    var activeOperation = Wheel.GetConnectorExternalOperation(Document, activeEntityIndex, entityIndex);
                    var keyJoint = activeOperation.ConstObject as TFlex.Gears.Plugin.ProxyObjects.KeyJoint;

                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).OffsetLateral = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.OffsetLateral;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).OffsetTangential = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.OffsetTangential;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).OffsetAlongAxis = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).RotationAlongAxis = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.RotationAlongAxis;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).RotationLateral = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.RotationLateral;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).RotationTangential = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.RotationTangential;
                    Input.Hub.KeyJointConnectionDatas.Get(activeEntityIndex, entityIndex).AdditionalOffsetAlongAxis = keyJoint.Input.CommonParameters.KeyJointHubConnectionData.AdditionalOffsetAlongAxis;
                    break;
            }
        }

        /// <summary>
        /// Обработка нажатия кнопки ListControl
        /// </summary>
        /// <param name="standardButton">Нажатая кнопка</param>
        private void OnButtonClicked(ListControlStandardButton standardButton)
        {
            // Inserts or deletes a row of the active element list. Insert adds a row at the
            // selected index when the list counts as empty, or appends at the end otherwise, and
            // registers the row with the side managers or the disk connection data. Delete queues
            // the row's proxies for deletion, removes its start and end bindings and the row,
            // resets the selection when needed, renumbers and renames, then runs the per-kind
            // cleanup and recalculates.
            var inputBuffer = default(WheelEntityInput);
            var wheelEntity = WheelEntity.Hub;

            var index =  GetElementData().SelectedElementIndex;

            // Cleanup after a delete, by kind. Hubs refresh file links and disk-hub bindings,
            // reload and recalculate, then leave the inner side manager and recalculate again.
            // Rims leave the outer side manager first, then refresh disk-rim bindings. Disks only
            // reload, and slots and spokes get nothing here. index is the deleted row even if the
            // selection was reset to 0.
            void Clean()
            {
                if (wheelEntity == WheelEntity.Hub)
                {
                    Document.FileLinks.RefreshAll();
                    Input.UpdateDiskHubBinding();
                    LoadInput();
                    LoadInputWithoutRedrawingPreview();
                    RunIntermediateRecalculation();
                    Input.Hub.HubInnerSideManager.RemoveEntity(index);
                    RunIntermediateRecalculation();
                }

                if (wheelEntity == WheelEntity.Rim)
                {
                    Input.Rim.RimOuterSideManager.RemoveEntity(index);
                    Input.UpdateDiskRimBinding();
                    LoadInput();
                    RunIntermediateRecalculation();
                }
                
                if (wheelEntity == WheelEntity.Disk)
                {
                    LoadInput();
                }
            }

            var stepIndex = 0;
            var rowCountToDelete = 0;
            var activeEntityIdToDelete = -1;
            // Stays false for rims and hubs, so their inserts always append at the end.
            var isEmptyInput = true;
            switch (SelectionData.ActiveElementType)
            {
                case ActiveElementType.Rim:
                    inputBuffer = Input.Rim;
                    wheelEntity = WheelEntity.Rim;
                    // Ids are read only for rims and hubs; other kinds keep -1 when their bindings
                    // are looked up on delete.
                    activeEntityIdToDelete = Wheel.Input.Rim.IDs[index];
                    isEmptyInput = false;
                    stepIndex = 0;
                    rowCountToDelete = Input.Rim.Count;
                    break;
                case ActiveElementType.Slot:
                    inputBuffer = Input.Slot;
                    wheelEntity = WheelEntity.Slot;
                    isEmptyInput = Input.Slot.Count == 0;
                    stepIndex = 0;
                    rowCountToDelete = Input.Slot.Count;
                    break;
                case ActiveElementType.Hub:
                    inputBuffer = Input.Hub;
                    wheelEntity = WheelEntity.Hub;
                    activeEntityIdToDelete = Wheel.Input.Hub.IDs[index];
                    isEmptyInput = false;
                    stepIndex = 0;
                    rowCountToDelete = Input.Hub.Count;
                    break;
                case ActiveElementType.Spokes:
                    inputBuffer = Input.Spokes;
                    wheelEntity = WheelEntity.Spoke;
                    isEmptyInput = Input.Spokes.Count == 0;
                    stepIndex = 0;
                    rowCountToDelete = Input.Spokes.Count;
                    break;
                case ActiveElementType.Disk:
                    inputBuffer = Input.Disk;
                    wheelEntity = WheelEntity.Disk;
                    isEmptyInput = Input.Disk.Count == 0;
                    stepIndex = 0;
                    rowCountToDelete = Input.Disk.Count;
                    break;
            }

            // Reached with no buffer when the element type matches none of the cases; nothing is
            // changed then.
            if (inputBuffer == null)
            {
                return;
            }

            switch (standardButton)
            {
                case ListControlStandardButton.Insert:
                    if (isEmptyInput)
                    {
                        // Example: with no slots, Insert places the first slot at the selected
                        // index.
                        inputBuffer.Insert(index);
                        if (wheelEntity == WheelEntity.Hub)
                        {
                            Input.Hub.HubInnerSideManager.AddEntity(index);
                        }
                        if (wheelEntity == WheelEntity.Rim)
                        {
                            Input.Rim.RimOuterSideManager.AddEntity(index);
                        }
                        if (wheelEntity == WheelEntity.Disk)
                        {
                            Input.InitializeDiskCoonectionData(index);
                        }
                    }
                    else
                    {
                        // Example: with three disks, Insert appends at index 3 and initialises its
                        // connection data there.
                        inputBuffer.Insert(rowCountToDelete);
                        if (wheelEntity == WheelEntity.Hub)
                        {
                            Input.Hub.HubInnerSideManager.AddEntity(rowCountToDelete);
                        }
                        if (wheelEntity == WheelEntity.Rim)
                        {
                            Input.Rim.RimOuterSideManager.AddEntity(rowCountToDelete);
                        }
                        if (wheelEntity == WheelEntity.Disk)
                        {
                            Input.InitializeDiskCoonectionData(rowCountToDelete);
                        }
                    }

                    inputBuffer.IsInitStage[index] = true;
                    // Names of the affected kind are rebuilt after the insert.
                    Wheel.Input.UpdateNames(wheelEntity);
                    break;
                case ListControlStandardButton.Delete:
                    var proxyObjectInput =
                        new WheelPartModificationInput(Wheel, SelectionData.ActiveElementType, index, stepIndex, Document);
                    // The row's generated proxies are queued for deletion before its data is
                    // removed.
                    Wheel.Input.AddProxiesToDelete(proxyObjectInput);
                    
                    // Start and end bindings are removed only when the binding master holds one
                    // for this owner and side.
                    if (Wheel.Input.Model.BindingMaster.GetBindingByItemData(wheelEntity, activeEntityIdToDelete, BindingPosition.Start) != null)
                    {
                        Wheel.Input.Model.BindingMaster.DeleteBinding(
                            wheelEntity, activeEntityIdToDelete, BindingPosition.Start);
                    }
                    if (Wheel.Input.Model.BindingMaster.GetBindingByItemData(wheelEntity, activeEntityIdToDelete, BindingPosition.End) != null)
                    {
                        Wheel.Input.Model.BindingMaster.DeleteBinding(
                            wheelEntity, activeEntityIdToDelete, BindingPosition.End);
                    }
                    
                    // When index is no longer in range for the shortened list, the active
                    // selection falls back to row 0.
                    inputBuffer.Remove(index);
                    if (index.InRange(0, inputBuffer.Count) == false)
                    {
                        GetElementData().SelectedElementIndex = 0;
                    }
                    // Binding indexes are renumbered to the shifted rows before names are rebuilt
                    // and the cleanup runs.
                    Wheel.Input.Model.BindingMaster
                        .UpdateBindingIndexes(Wheel.Input);
                    Wheel.Input.UpdateNames(wheelEntity);
                    Clean();
                    RunIntermediateRecalculation();
                    LoadInput();
                    break;
            }

            // After an insert, and after a delete that emptied the list, the dialog reloads
            // without redrawing the preview.
            if (standardButton != ListControlStandardButton.Delete || inputBuffer.Count == 0)
            {
                LoadInputWithoutRedrawingPreview();
            }
        }

        /// <summary>
        /// Reloads the dialog with RedrawPreview turned off only for this one LoadInput call.
        /// </summary>
        private void LoadInputWithoutRedrawingPreview()
        {
            RedrawPreview = false;
            LoadInput();
            RedrawPreview = true;
        }

        /// <summary>
        /// Обработка изменений ObjectSelectControl
        /// </summary>
        /// <param name="sender">Объект-отправитель сообщения</param>
        /// <param name="args">Аргументы события</param>
        private void OnSelectControlChanged(object sender, EventArgs args)
        {
            // Reacts to scene selectors. When a pick starts, it arms WheelCommand.InputState and
            // records the row index and id of the selector's element, which OnObjectSelected reads
            // later. When objects were actually removed, it clears the matching reference and
            // binding, deleting gear or joint operations that are not engaged and are listed in
            // SubCommands. It then recalculates without saving and disarms.
            if (this.WheelCommand == null)
            {
                return;
            }

            if (args is not TFlex.Dialogs.ObjectSelectControlStateUpdateEventArgs objectSelectControlArgs)
            {
                return;
            }
            
            // Hub and rim ids are read from the selected list rows up front. Disk and spoke ids
            // are range-checked and stay -1 without a valid row.
            var hubId = Wheel.Input.Hub.IDs[WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow];
            var rimId = Wheel.Input.Rim.IDs[WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow];
            var stepIndex = 0;

            var isWheelBindingChanged =
                sender == WheelDialog.GeneralSettingsDialog.WheelBindingGroup.CircleEdgeOrLCSSelect;
            var isHubStartBindingChanged =
                sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityStartBindingGroup
                    .CircleEdgeOrLCSSelect;
            var isHubEndBindingChanged =
                sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog.EntityEndBindingGroup
                    .CircleEdgeOrLCSSelect;
            var isHubInnerShapeChanged = sender ==
                                         WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog
                                             .InnerHubFaceBindingGroup.CylinderOrConeFaceSelect;
            var isRimStartBindingChanged =
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.EntityStartBindingGroup
                    .CircleEdgeOrLCSSelect;
            var inRimEndBindingChanged =
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog.EntityEndBindingGroup
                    .CircleEdgeOrLCSSelect;
            var isDiskBindingChanged =
                sender == WheelDialog.EditGeometryDialog.DiskDialog.DiskMainGeometryDialog.EntityBindingGroup
                    .CircleEdgeOrLCSSelect;
            var isSpokeBindingChanged =
                sender == WheelDialog.EditGeometryDialog.SpokesDialog.EntityBindingGroup.CircleEdgeOrLCSSelect;
            var isGearSelectControlChanged =
                sender == WheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.ConnectedGearMasterGroup.GearFragmentSelect;
            var isCommandSelectControlChanged =
                sender == WheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.ConnectedCommandMasterGroup.CommandProxySelect;

            var diskId = -1;
            if (WheelDialog.ModelDialog.DiskListDialog.ElementList.SelectedRow.InRange(0, Input.Disk.IDs.Count))
            {
                diskId = Input.Disk.IDs[WheelDialog.ModelDialog.DiskListDialog.ElementList.SelectedRow];
            }

            var spokeId = -1;
            if (WheelDialog.ModelDialog.SpokeListDialog.ElementList.SelectedRow.InRange(0, Wheel.Input.Spokes.IDs.Count))
            {
                spokeId = Wheel.Input.Spokes.IDs[WheelDialog.ModelDialog.SpokeListDialog.ElementList.SelectedRow];
            }

            // A new edit arms the pick only; nothing is written to Input until an object arrives
            // in OnObjectSelected.
            if (objectSelectControlArgs.HasNewEditBegun)
            {
                if (isWheelBindingChanged)
                {
                    WheelCommand.InputState = InputState.WheelBinding;
                }

                if (isHubStartBindingChanged)
                {
                    WheelCommand.InputState = InputState.HubStartBinding;
                    // Both the row and its id are recorded, so OnObjectSelected can find the same
                    // hub after rows shift.
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = hubId;
                }

                if (isHubEndBindingChanged)
                {
                    WheelCommand.InputState = InputState.HubEndBinding;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = hubId;
                }
                else if (isHubInnerShapeChanged)
                {
                    WheelCommand.InputState = InputState.HubConfig;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = hubId;
                }
                else if (isRimStartBindingChanged)
                {
                    WheelCommand.InputState = InputState.RimStartBinding;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = rimId;
                }
                else if (inRimEndBindingChanged)
                {
                    WheelCommand.InputState = InputState.RimEndBinding;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = rimId;
                }
                else if (isDiskBindingChanged)
                {
                    WheelCommand.InputState = InputState.DiskBinding;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.DiskListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = diskId;
                }
                else if (isSpokeBindingChanged)
                {
                    WheelCommand.InputState = InputState.SpokeBinding;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.SpokeListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = spokeId;
                }
                else if (isGearSelectControlChanged)
                {
                    WheelCommand.InputState = InputState.GearSelection;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = rimId;
                }
                else if (isCommandSelectControlChanged)
                {
                    WheelCommand.InputState = InputState.CommandSelection;
                    WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;
                    WheelCommand.IdOfActiveEntity = hubId;
                }
            }
            else if (objectSelectControlArgs.HasActuallyRemovedObjects())
            {
                // Each branch saves the dialog into Input before clearing its reference, so
                // current values are kept before the model changes.
                if (isWheelBindingChanged)
                {
                    SaveInput();
                    Wheel.LeadingBinding.SetReference(null);
                }

                if (isHubStartBindingChanged)
                {
                    var rowIndex = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;
                    SaveInput();
                    Wheel.HubStartBindingArray.SetReference(
                        null, 
                        WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow,
                        stepIndex);
                    // Hub bindings are removed by row through DeleteBindingFromHub; rim bindings
                    // below are removed by id through the binding master.
                    Wheel.Input.DeleteBindingFromHub(rowIndex, BindingPosition.Start);
                }

                if (isHubEndBindingChanged)
                {
                    var rowIndex = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;
                    SaveInput();
                    Wheel.HubEndBindingArray.SetReference(
                        null,
                        WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow,
                        stepIndex);
                    Wheel.Input.DeleteBindingFromHub(rowIndex, BindingPosition.End);
                }
                else if (isHubInnerShapeChanged)
                {
                    SaveInput();
                    Wheel.HubConfigArray.SetReference(
                        null, 
                        WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow,
                        stepIndex);
                }
                else if (isRimStartBindingChanged)
                {
                    SaveInput();
                    Wheel.SetObject(
                        Wheel.RimStartBindingArray, 
                        Wheel.Input.Rim.RimStartBindingIds,
                        null,
                        WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow,
                        stepIndex);
                    Wheel.Input.Model.BindingMaster.DeleteBinding(
                        WheelEntity.Rim, rimId, BindingPosition.Start);
                }
                else if (inRimEndBindingChanged)
                {
                    SaveInput();
                    Wheel.SetObject(
                        Wheel.RimEndBindingArray, 
                        Wheel.Input.Rim.RimEndBindingIds,
                        null,
                        WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow,
                        stepIndex);
                    Wheel.Input.Model.BindingMaster.DeleteBinding(
                        WheelEntity.Rim, rimId, BindingPosition.End);
                }
                else if (isDiskBindingChanged)
                {
                    SaveInput();
                    Wheel.DiskBindingArray.SetReference(
                        null,
                        WheelDialog.ModelDialog.DiskListDialog.ElementList.SelectedRow);
                    // Disk and spoke rows have no WheelBinding to delete, so clearing the
                    // reference and the HasBinding flag is enough.
                    Wheel.Input.Disk.HasBinding[WheelDialog.ModelDialog.DiskListDialog.ElementList.SelectedRow] = false;
                }

                else if (isSpokeBindingChanged)
                {
                    SaveInput();
                    Wheel.SpokeRowBindingArray.SetReference(
                        null, 
                        WheelDialog.ModelDialog.SpokeListDialog.ElementList.SelectedRow);
                    Wheel.Input.Spokes.HasBinding[WheelDialog.ModelDialog.SpokeListDialog.ElementList.SelectedRow] = false;
                }

                else if (isGearSelectControlChanged)
                {
                    var rimIndex = WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow;

                    var inputForDeletion =
                        new WheelPartModificationInput(Wheel, ActiveElementType.Rim, rimIndex, stepIndex, Document);

                    // If the connected proxy still exists as an operation, its deletion request is
                    // marked RemoveFromShaftOrWheel.
                    if (Document.GetObjectById(inputForDeletion.ConnectedProxyObjectId) is
                        TFlex.Model.Model3D.ExternalOperation)
                    {
                        inputForDeletion.Action = OwnerActionWithGear.RemoveFromShaftOrWheel;
                    }
                    Wheel.Input.AddProxiesToDelete(inputForDeletion);

                    // Only a gear that is not engaged and was created by this handler is deleted
                    // from the document; a gear picked from the model stays.
                    if (Wheel.Input.Rim.RimStartCreationInfos.Get(rimIndex, stepIndex).GearParent.IsEngaged == false)
                    {
                        if (SubCommands.Contains(inputForDeletion.ConnectedProxyOperation))
                        {
                            var objectArray = new ObjectArray();
                            objectArray.Add(inputForDeletion.ConnectedProxyOperation);
                            Document.DeleteObjects(objectArray, new DeleteOptions(true));
                            SubCommands.Remove(inputForDeletion.ConnectedProxyOperation);
                        }
                    }
                    
                    // The rim's gear operation is cleared and the input saved before its start
                    // binding is removed.
                    Wheel.SetGearExternalOperation(null, rimIndex, stepIndex);
                    SaveInput();
                    
                    Wheel.Input.DeleteBindingFromRim(rimIndex, BindingPosition.Start);
                }

                else if (isCommandSelectControlChanged)
                {
                    var hubIndex = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;

                    var inputForDeletion =
                        new WheelPartModificationInput(Wheel,ActiveElementType.Hub, hubIndex, stepIndex, Document);

                    if (Document.GetObjectById(inputForDeletion.ConnectedProxyObjectId) is TFlex.Model.Model3D.ExternalOperation)
                    {
                        inputForDeletion.Action = OwnerActionWithGear.RemoveFromShaftOrWheel;
                    }
                    
                    Wheel.Input.AddProxiesToDelete(inputForDeletion);
                    
                    // Same rule for joints, checked on the hub start creation info's JointParent.
                    if (Wheel.Input.Hub.HubStartCreationInfos.Get(hubIndex, stepIndex).JointParent.IsEngaged == false)
                    {
                        if (SubCommands.Contains(inputForDeletion.ConnectedProxyOperation))
                        {
                            var objectArray = new ObjectArray();
                            objectArray.Add(inputForDeletion.ConnectedProxyOperation);
                            Document.DeleteObjects(objectArray, new DeleteOptions(true));
                            SubCommands.Remove(inputForDeletion.ConnectedProxyOperation);
                        }
                    }
                    
                    Wheel.SetConnectorExternalOperation(null, hubIndex, stepIndex);
                    // The joint parent info is reset after the connector operation is cleared.
                    Wheel.Input.Hub.HubStartCreationInfos.Get(hubIndex, stepIndex).JointParent.Reset();
                    
                    SaveInput();
                }

                // Each matching branch has already called SaveInput, so this recalculates without
                // saving, then disarms and resets the active index to 0.
                RunIntermediateRecalculation(false);

                WheelCommand.InputState = InputState.Default;
                WheelCommand.IndexOfActiveEntity = 0;
            }
        }

        /// <summary>
        /// Makes the selected rim's or hub's start binding the leading one. It also arms the
        /// matching start-binding InputState, active row and id, saves, promotes the binding in the
        /// binding master and recalculates. When the rim toggle matches, the hub toggle is not
        /// checked.
        /// </summary>
        private void OnLeadingBindingPositionChanged(object sender)
        {
            if (this.WheelCommand == null)
            {
                return;
            }

            var isMakeHubBindingLeading = sender == WheelDialog.EditGeometryDialog.HubDialog.HubMainGeometryDialog
                .EntityStartBindingGroup.MakeBindingLeading;
            var isMakeRimBindingLeading = sender == WheelDialog.EditGeometryDialog.RimDialog.RimMainGeometryDialog
                .EntityStartBindingGroup.MakeBindingLeading;

            // Both ids are read from the selected list rows, whichever toggle sent the event.
            var hubId = Wheel.Input.Hub.IDs[WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow];
            var rimId = Wheel.Input.Rim.IDs[WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow];
            
            if (isMakeRimBindingLeading)
            {
                WheelCommand.InputState = InputState.RimStartBinding;
                WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.RimListDialog.ElementList.SelectedRow;
                WheelCommand.IdOfActiveEntity = rimId;
                
                SaveInput();
                Wheel.Input.Model.BindingMaster.MakeBindingLeading(WheelEntity.Rim, rimId, BindingPosition.Start);
                RunIntermediateRecalculation();
            }
            else if (isMakeHubBindingLeading)
            {
                WheelCommand.InputState = InputState.HubStartBinding;
                WheelCommand.IndexOfActiveEntity = WheelDialog.ModelDialog.HubListDialog.ElementList.SelectedRow;
                WheelCommand.IdOfActiveEntity = hubId;
                
                SaveInput();
                Wheel.Input.Model.BindingMaster.MakeBindingLeading(WheelEntity.Hub, hubId, BindingPosition.Start);
                RunIntermediateRecalculation();
            }
        }
        
        /// <summary>
        /// Spreads the leading binding's OffsetX over the whole input through AddUniversalOffsetX.
        /// When the binding's LCS id equals its object id, as happens when an LCS itself was
        /// picked, its offset along the leading axis is zeroed. Without a leading binding nothing
        /// happens.
        /// </summary>
        private void SetLeadingBindingZeroOffset()
        {
            var leadingBinding = Input.Model.BindingMaster.LeadingBinding;
            if (leadingBinding == null) {
                return;
            }

            var leadingBindingOffsetX = leadingBinding.OffsetX;

            Input.AddUniversalOffsetX(leadingBindingOffsetX, true);

            if (leadingBinding.LCSId == leadingBinding.ObjectId)
            {
                leadingBinding.OffsetAlongLeadingAxis = 0;
            }
        }

        /// <summary>
        /// Returns the id of the active row for hubs, rims, disks and spokes; slots and other kinds
        /// give -1.
        /// </summary>
        private int GetActiveElementId(ActiveElementType activeElementType, int activeElementIndex)
        {
            switch (activeElementType)
            {
                case ActiveElementType.Hub:
                    return Wheel.Input.Hub.IDs[activeElementIndex];
                case ActiveElementType.Rim:
                    return Wheel.Input.Rim.IDs[activeElementIndex];
                case ActiveElementType.Disk:
                    return Wheel.Input.Disk.IDs[activeElementIndex];
                case ActiveElementType.Spokes:
                    return Wheel.Input.Spokes.IDs[activeElementIndex];
            }

            return -1;
        }

        /// <summary>
        /// Rebuilds the rim input from a connected gear pair using the member stored for that rim,
        /// choosing the recalculation by the pair's kind. Null or a non-gear operation changes
        /// nothing.
        /// </summary>
        private void RecalculateGearInput(TFlex.Model.Model3D.ExternalOperation gearOperation, int rimIndex,
            int stepIndex)
        {
            if (gearOperation == null)
            {
                return;
            }

            if(gearOperation.ConstObject is GearPair)
            {
                var code = Convert.ToInt32(Input.Rim.CylindricalGearEntities.Get(rimIndex, stepIndex));
                new WheelPartModificationInput().RecalculateGearInput(gearOperation, Wheel, code, rimIndex, stepIndex);
            }

            if(gearOperation.ConstObject is BevelGearPair)
            {
                var code = Convert.ToInt32(Input.Rim.BevelGearEntities.Get(rimIndex, stepIndex));
                new WheelPartModificationInput(Document)
                    .RecalculateBevelGearInput(gearOperation, Wheel, code, rimIndex, stepIndex, false);
            }
            if(gearOperation.ConstObject is TFlex.Gears.Plugin.Worm.WormGearPair)
            {
                var code = Convert.ToInt32(Input.Rim.WormGearEntities.Get(rimIndex, stepIndex));
                new WheelPartModificationInput().RecalculateWormGearInput(gearOperation, Wheel, code, rimIndex, stepIndex, false);
            }
        }

        /// <summary>
        /// Recalculates the rim input from the gear first, then returns its axial offset: 0 for
        /// cylindrical pairs, the rim's recalculated LeadingOffsetX for bevel pairs,
        /// GetWormGearOffset for worm pairs, and 0 for null or any other operation.
        /// </summary>
        private double GetGearOffset(TFlex.Model.Model3D.ExternalOperation gearOperation, int rimIndex, int stepIndex)
        {
            if (gearOperation == null)
            {
                return 0;
            }

            RecalculateGearInput(gearOperation, rimIndex, stepIndex);

            if (gearOperation.ConstObject is GearPair)
            {
                return 0;
            }

            if (gearOperation.ConstObject is BevelGearPair)
            {
                return Input.Rim.LeadingOffsetX.Parameters[rimIndex].Value;
            }

            if (gearOperation.ConstObject is TFlex.Gears.Plugin.Worm.WormGearPair)
            {
                var code = Convert.ToInt32(Input.Rim.WormGearEntities.Get(rimIndex, stepIndex));
                return WheelPartModificationInput.GetWormGearOffset(gearOperation, code);
            }

            return 0;
        }
        
         
        /// <summary>
        /// Adds the ellipsoidal spokes generation message to the diagnostics when the runtime
        /// errors report it; other runtime errors are not shown here.
        /// </summary>
        public void ShowRuntimeErrors(RuntimeErrors runtimeErrors)
        {
            if (runtimeErrors.EllipsoidalSpokesHaveErrors)
            {
                _diagnosticsHandler.ShowMessage(new ResultMessage(Resources.IDS_Wheel_Input_EllipsoidalSpokesGenerationError, true, true));
            }
        }
    }
}
