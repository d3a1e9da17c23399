/*
 * Runs the key joint command's property dialog. It turns dialog edits, face picks and label clicks
 * into changes of the shared KeyJointInput and the binding context, recalculates the key model,
 * and pushes the results and diagnostics back into the dialog. Most paths follow one cycle:
 * SaveInput reads the dialog into Input, a handler adjusts Input, Recalculate rebuilds the
 * intermediate data and checks the shaft and hub coordinate systems, and LoadInput refreshes the
 * dialog. The _blockUpdates flag keeps refreshes made inside that cycle from re-entering
 * OnDialogChanged or OnObjectSelected. Static helpers find the shaft and hub binding coordinate
 * systems and derive the angle, start offset and co-direction between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Interface.KeyJoints;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// One instance serves one open dialog. It keeps the command, dialog and context it is given,
    /// and it creates its own diagnostics handler, message container and label generator.
    /// </summary>
    internal class KeyJointDialogHandler
    {
        #region fields

        /// <summary>
        /// Type ids of the plugin operations a shaft or hub can be bound to. They are compared with
        /// ExternalOperation.TypeID and with a parent's ParentObjectType, and FindRequestedProxyId
        /// maps command input states onto them.
        /// </summary>
        private const int HubOperationProxyId = 102;
        private const int ShaftOperationProxyId = 103;

        public readonly BaseKeyJointCommand _command;
        /// <summary>
        /// Shows diagnostics in the document. Recalculate clears and refills it, and IsCorrect
        /// reports whether any blocking warning remains in it.
        /// </summary>
        private readonly DiagnosticsHandler _diagnosticsHandler;
        public KeyJointDialog dialog;
        /// <summary>
        /// Buffers messages between steps. OnStartStrengthAnalysisClicked appends strength
        /// messages, OnDialogChanged clears it at the start of each change and shows what it holds
        /// at the end, and Recalculate empties it after showing it when diagnostics are updated.
        /// </summary>
        private ErrorMessagesContainer _errorMessagesContainer;
        /// <summary>
        /// Re-entrancy guard. It is true while a dialog change, a strength analysis or an object
        /// pick is being processed, so that dialog updates made during that work are ignored by
        /// OnDialogChanged and OnObjectSelected. Each place that sets it clears it again in a
        /// finally block.
        /// </summary>
        private bool _blockUpdates;

        /// <summary>
        /// Replaced by a new instance on every Recalculate call, carrying the current binding info.
        /// It is null before the first Recalculate, and its model data stays null if the
        /// calculation throws before assigning it.
        /// </summary>
        private KeyJointIntermediateRecalculationData _data;

        /// <summary>
        /// Raises Clicked when a shaft binding label is picked in the model; LabelGenerator_Clicked
        /// pauses it while handling the click and then blocks further selection.
        /// </summary>
        internal GearingOrJointLabelGenerator LabelGenerator;

        #endregion fields

        #region properties

        internal bool IsSubcommand => _command.IsSubcommand;

        /// <summary>
        /// Fixed in the constructor: true when the context carries an owner operation.
        /// </summary>
        internal bool IsEditMode { get; }

        /// <summary>
        /// Set to true in SaveInput and to false in LoadInput just before the same
        /// dialog.UpdateData(this) call, so that call can tell a save pass from a load pass. The
        /// tolerance window toggles it the same way.
        /// </summary>
        public bool IsSaved { get; private set; }

        internal BaseKeyJointContext Context { get; }

        internal Document Document => Context.Document;

        internal KeyJoint KeyJoint => Context.KeyJoint;

        internal KeyJointInput Input => KeyJoint.Input;

        /// <summary>
        /// Null until Recalculate has produced model data; OnStartStrengthAnalysisClicked relies on
        /// this to decide whether it must recalculate first.
        /// </summary>
        internal KeyTypeModelData KeyModelData => _data?.KeyTypeModelData;

        /// <summary>
        /// Cleared at the start of every dialog change and set only after a strength analysis that
        /// produced no blocking messages, so it goes stale as soon as any input changes.
        /// </summary>
        internal bool IsStrengthActual { get; set; }

        /// <summary>
        /// Set to true after a strength analysis without blocking messages; nothing in this class
        /// sets it back.
        /// </summary>
        internal bool IsPlotUpdateRequired { get; set; }

        #endregion properties

        #region methods

        /// <summary>
        /// The constructor wires the handler to the command, dialog and context, runs two
        /// load/save/recalculate passes so the dialog opens with values both sides agree on, and
        /// only then subscribes to dialog and label events.
        /// </summary>
        public KeyJointDialogHandler(BaseKeyJointCommand command, KeyJointDialog dialog, BaseKeyJointContext context)
        {
            _command = command;
            this.dialog = dialog;
            Context = context;
            IsEditMode = context.Owner != null;
            _diagnosticsHandler = new DiagnosticsHandler(context.Document);
            _errorMessagesContainer = new ErrorMessagesContainer();
            LabelGenerator = new GearingOrJointLabelGenerator(Document);

            // Read before any recalculation, so the check at the end reflects whether the joint
            // already had a change handler when the dialog opened.
            DocumentChangesHandler documentChanges = KeyJoint.DocumentChangeHandler;
            IsStrengthActual = false;

            // The stored creation info is resolved against the document before the first
            // Recalculate, which reads the parent objects through it.
            KeyJoint.Input.CommonParameters.KeyCreationInfo.UpdateReferences(Context.Document);
            // First pass computes data and shows it; SaveInput then reads the shown values back
            // into Input, and the second Recalculate and LoadInput start the dialog from those
            // saved values.
            Recalculate();
            LoadInput();
            SaveInput();
            Recalculate();
            LoadInput();

            // Subscribed only after the initial passes, so the dialog updates made above never
            // reach OnDialogChanged.
            this.dialog.DialogEvents.InputChanged += OnDialogChanged;

            LabelGenerator.Clicked += LabelGenerator_Clicked;

            ExternalOperation geometryEditingObject = context.Owner;

            // Only a top-level command whose joint had no change handler creates one, so an
            // existing handler is never replaced and a subcommand never creates its own.
            if (!IsSubcommand && documentChanges == null)
                KeyJoint.InitChangeHandler(context.Document, geometryEditingObject);
        }

        /// <summary>
        /// Handles a click on a binding label. A zero selection state code ends the handler at
        /// once; otherwise a shaft binding label binds the clicked shaft operation as the shaft or
        /// the hub, and the command always returns to its default input state.
        /// </summary>
        private void LabelGenerator_Clicked(object sender, Label e)
        {
            LabelGenerator.State = SelectionState.PauseDispose;
            int commandSelectionStateCode = LabelGenerator.CommandSelectionStateCode;
            // With code 0 the handler returns before anything changes, including the command
            // state.
            if (commandSelectionStateCode == 0)
                return;

            // Clicks on other label kinds skip binding but still fall through to the state reset
            // at the end.
            ClickedShaftBindingLabel labelData = e as ClickedShaftBindingLabel;

            if (labelData != null)
            {
                // Disposal of the label data is held back while its owner, location and operation
                // id are read.
                using (labelData.BlockDispose())
                {
                    JointPart entityNumber = JointPart.Shaft;
                    // Codes 3, 4 and 8 bind the click to the hub; every other non-zero code binds
                    // it to the shaft.
                    if (commandSelectionStateCode == 3 || commandSelectionStateCode == 4 || commandSelectionStateCode == 8)
                        entityNumber = JointPart.Hub;
                    ParentInformation parentInformation = KeyJoint.Input.CommonParameters.KeyCreationInfo.GetParentInformationByEntityNumber((int)entityNumber);

                    LabelGenerator.State = SelectionState.PauseDispose;

                    ulong objectId = labelData.ShaftOperationId;
                    // When the label's operation id no longer resolves to an external operation,
                    // the handler stops here.
                    if (!(Document.GetObjectById(objectId) is ExternalOperation masterOperation))
                        return;
                    // OnObjectSelected performs the regular binding for the current command state;
                    // it does nothing when _blockUpdates is set.
                    OnObjectSelected(masterOperation);

                    // The label data is stored on the parent information after binding, so the
                    // parent keeps the clicked location.
                    parentInformation.SetLabelData(labelData);

                    int shaftStepIndex = labelData.Owner.Index;

                    if (masterOperation.ConstObject is ShaftOperation shaftOperation)
                    {
                        // Only shaft operations provide step data; the step index comes from the
                        // label's owner and the location from the label itself.
                        KeyJoint.Input.SetShaftData(shaftOperation, labelData.Location, shaftStepIndex);
                    }

                    LoadInput();

                    LabelGenerator.State = SelectionState.SelectionNotAllowed;
                }
            }
            // Reached for every non-zero code, including clicks that are not shaft binding labels.
            _command.State = BaseKeyJointCommand.InputState.Default;
        }

        /// <summary>
        /// Binds the shaft side to the given operation, unless the shaft's parent information
        /// already has a proxy id and built geometry. It resets the connected entity to the first
        /// list entry, copies the operation's id and name, fills the parent information and updates
        /// its location.
        /// </summary>
        private void SetKeyToShaftPluginBinding(ExternalOperation masterOperation, int entityNumber)
        {
            ParentInformation parentInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, entityNumber);

            // A parent that already has a proxy and built geometry keeps its binding; this method
            // does not overwrite it.
            if (parentInfo.ParentProxyId != 0 && parentInfo.IsGeometryBuild)
                return;

            int selectedIndex = 0;

            ConnectedPluginEntity ConnectedEntity = KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity;
            ConnectedEntity.IndexInList = selectedIndex;
            ConnectedEntity.Id = (ulong)masterOperation.ObjectId;
            ConnectedEntity.Name = masterOperation.Name;
            ConnectedEntity.SelectedIndex = selectedIndex;

            parentInfo.SetData(masterOperation);

            // The location update runs last, after SetData has filled the parent information with
            // the operation.
            GearingAndJointHelper.UpdateParentLocation(parentInfo, Input, ShaftOperationProxyId);
        }

        /// <summary>
        /// Central handler for every dialog input change. It dispatches on the sender's type to a
        /// specific handler, then saves the dialog into Input, recalculates, sets the key length,
        /// and either rebuilds the property window (key type change) or reloads the dialog and
        /// shows collected messages.
        /// </summary>
        private void OnDialogChanged(object sender, EventArgs e)
        {
            // Changes raised while this handler, OnObjectSelected or a strength analysis is
            // already running are dropped.
            if (_blockUpdates)
                return;

            try
            {
                // BeginChanges is paired with ApplyChanges at the end of the reload branch, so
                // document edits made by the handlers are applied together.
                KeyJoint.DocumentChangeHandler?.BeginChanges();

                // Stays true except for the strength analysis button, whose messages must survive
                // the recalculation below.
                bool needFullUpdate = true;
                _blockUpdates = true;

                // Any change makes earlier strength results outdated and drops messages left from
                // the previous change.
                IsStrengthActual = false;
                _errorMessagesContainer.Messages.Clear();

                // Only the first matching sender type is handled; senders of other types go
                // straight to the common save and recalculate steps.
                if (sender is NumericInputControl numericControl)
                {
                    OnNumericInputControlChanged(numericControl);
                }
                else if (sender is KeyTypeSelect)
                {
                    KeyJoint.Input.CommonParameters.KeyType = dialog.ModelDialog.KeyTypeSelect.SelectedEnum;
                    LoadInput();
                }
                else if (sender is ButtonControl buttonControl)
                {
                    OnButtonPressed(buttonControl);
                    // For the strength button, Recalculate is told not to clear diagnostics, so
                    // the analysis messages that OnStartStrengthAnalysisClicked put into
                    // _errorMessagesContainer are shown in the reload branch below.
                    if (buttonControl == dialog.StrengthResultsDialog.StartAnalysisButton)
                        needFullUpdate = false;
                }
                else if (sender is ConeSideSelect)
                {
                    OnConeSideSelect();
                }
                else if (sender is HubBoreTypeSelect)
                {
                    OnHubBoreTypeSelect();
                }
                else if (sender is KeywaysToCreateSelect keywaysToCreateSelect)
                {
                    // A false result would end the change before saving; the finally block still
                    // releases _blockUpdates.
                    if (!OnKeywaysToCreateChange(keywaysToCreateSelect))
                        return;
                }
                else if (sender is ObjectSelectControl)
                {
                    OnObjectSelectControlChanged(sender, e);
                }
                else if (sender is ParameterToleranceControl parameterToleranceControl)
                {
                    OnToleranceSelected(parameterToleranceControl, e);
                }
                else if (sender is ParentSelect parentSelectControl)
                {
                    // A plugin part selection reloads the dialog itself; an unknown parent type
                    // makes it throw, which the catch block below absorbs.
                    OnPluginEntityPartChanged(parentSelectControl, sender);
                }
                else if (sender is TaperKeyStandardSelect taperKeyStandard)
                {
                    OnTaperKeyStandardSelect(taperKeyStandard);
                }

                // The dialog is saved after the specific handler, so values the handler wrote into
                // Input and into dialog controls are both read back before recalculating.
                SaveInput();

                // needFullUpdate is passed as updateDiagnostics, so a strength analysis
                // recalculates without clearing the messages it just produced.
                Recalculate(sender, needFullUpdate);
                // The key length is taken from Input after recalculation, so it reflects the
                // recalculated standard items.
                Input.Strength.SetKeyLength(Input);

                // A key type switch rebuilds the property window and the automenu for the new type
                // instead of reloading the current dialog in place.
                if (sender == dialog.ModelDialog.KeyTypeSelect)
                {
                    _command.RebuildPropWindow();
                    _command.ReinitAutomenuAndButtons();
                }
                else
                {
                    LoadInput();

                    // Messages collected by the handlers, for example strength results, are shown
                    // after the dialog reload.
                    foreach (ResultMessage message in _errorMessagesContainer.Messages)
                    {
                        _diagnosticsHandler.ShowMessage(message);
                    }
                    KeyJoint.DocumentChangeHandler.ApplyChanges();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _blockUpdates = false;
            }
        }

        /// <summary>
        /// Maps a command input state to the proxy type id that a pick in that state expects: shaft
        /// end or cylinder picks give 103, hub end or cylinder picks give 102, and all other states
        /// give 0, which OnObjectSelected treats as no plugin binding.
        /// </summary>
        private int FindRequestedProxyId(BaseKeyJointCommand.InputState inputState)
        {
            switch (inputState)
            {
                case BaseKeyJointCommand.InputState.ShaftEnd:
                case BaseKeyJointCommand.InputState.ShaftCylinder:
                    return ShaftOperationProxyId;
                case BaseKeyJointCommand.InputState.HubEnd:
                case BaseKeyJointCommand.InputState.HubCylinder:
                    return HubOperationProxyId;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The shaft is marked as built by the native command only when an end face and either a
        /// cylinder or a cone face are known; any other combination sets the mode to None.
        /// </summary>
        private void CheckTopolOnShaft(BaseKeyJointContext context)
        {
            KeyCreationInfo keyCreationInfo = Input.CommonParameters.KeyCreationInfo;
            if (context.ShaftTopolRefs.End != null && (context.ShaftTopolRefs.Cylinder != null || context.ShaftTopolRefs.Cone != null))
            {
                keyCreationInfo.Shaft = GearingCreationMode.UsingNativeCommand;
            }
            else
            {
                keyCreationInfo.Shaft = GearingCreationMode.None;
            }
        }

        /// <summary>
        /// Same rule as for the shaft: a hub end face plus a cylinder or cone face gives native
        /// creation, anything else gives None.
        /// </summary>
        private void CheckTopolOnHub(BaseKeyJointContext context)
        {
            KeyCreationInfo keyCreationInfo = Input.CommonParameters.KeyCreationInfo;
            if (context.HubTopolRefs.End != null && (context.HubTopolRefs.Cylinder != null || context.HubTopolRefs.Cone != null))
            {
                keyCreationInfo.Hub = GearingCreationMode.UsingNativeCommand;
            }
            else
            {
                keyCreationInfo.Hub = GearingCreationMode.None;
            }
        }

        #region OnNumericInputControlChanged
        /// <summary>
        /// Both checks run for every numeric control; each returns at once unless the control is
        /// the one it handles.
        /// </summary>
        private void OnNumericInputControlChanged(NumericInputControl control)
        {
            OnShaftDiameterChanged(control);
            OnHubCustomLengthChanged(control);
        }

        /// <summary>
        /// This method handles change of control in case if control is the shaft diameter numeric input of the key joint dialog.
        /// </summary>
        /// <param name="control"> Sender of event </param>
        private void OnShaftDiameterChanged(NumericInputControl control)
        {
            // The key type is read before the local functions run, so updateVariables acts on the
            // type stored in Input.
            KeyType keyType = Input.CommonParameters.KeyType;

            // True when the control is the shaft diameter field of whichever of the five key type
            // dialogs is open.
            bool isNumericControlDiameter()
            {
                if (dialog is KeyJointParallelDialog parallelKeyDialog
                    && control == parallelKeyDialog.AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric)
                {
                    return true;
                }
                else if (dialog is KeyJointWoodruffDialog woodruffKeyDialog
                         && control == woodruffKeyDialog.AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric)
                {
                    return true;
                }
                else if (dialog is KeyJointTaperDialog taperKeyDialog
                         && control == taperKeyDialog.AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric)
                {
                    return true;
                }
                else if (dialog is KeyJointTangentialDialog tangentialKeyDialog
                         && control == tangentialKeyDialog.AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric)
                {
                    return true;
                }
                else if (dialog is KeyJointCylindricalDialog cylindricalKeyDialog
                         && control == cylindricalKeyDialog.AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric)
                {
                    return true;
                }

                return false;
            }

            // Keeps the shaft diameter variable binding the same for all key types. When the
            // edited control holds a variable, it is copied to the shaft diameters of the other
            // four types; when it holds none, their variable references are cleared. For a
            // parallel key with a variable, the woodruff, taper, tangential and cylindrical
            // diameters receive it.
            void updateVariables()
            {
                switch (keyType)
                {
                    // A key type outside the five handled ones leaves the other diameters
                    // untouched.
                    default:
                        return;

                    case KeyType.Parallel:
                        if (control.Variable != null)
                        {
                            control.UpdateData(Input.Woodruff.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Taper.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Tangential.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Cylindrical.Assembly.ShaftDiameter, true);
                        }
                        else
                        {
                            // Without a variable on the control, the other types' diameters lose
                            // any variable reference, so they do not keep following a variable the
                            // user removed.
                            Input.Woodruff.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Taper.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Tangential.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Cylindrical.Assembly.ShaftDiameter.VariableHolder.Value = null;
                        }
                        return;

                    case KeyType.Woodruff:
                        if (control.Variable != null)
                        {
                            control.UpdateData(Input.ParallelKey.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Taper.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Tangential.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Cylindrical.Assembly.ShaftDiameter, true);
                        }
                        else
                        {
                            Input.ParallelKey.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Taper.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Tangential.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Cylindrical.Assembly.ShaftDiameter.VariableHolder.Value = null;
                        }
                        return;

                    case KeyType.Taper:
                        if (control.Variable != null)
                        {
                            control.UpdateData(Input.ParallelKey.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Woodruff.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Tangential.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Cylindrical.Assembly.ShaftDiameter, true);
                        }
                        else
                        {
                            Input.ParallelKey.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Woodruff.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Tangential.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Cylindrical.Assembly.ShaftDiameter.VariableHolder.Value = null;
                        }
                        return;

                    case KeyType.Tangential:
                        if (control.Variable != null)
                        {
                            control.UpdateData(Input.ParallelKey.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Woodruff.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Taper.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Cylindrical.Assembly.ShaftDiameter, true);
                        }
                        else
                        {
                            Input.ParallelKey.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Woodruff.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Taper.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Cylindrical.Assembly.ShaftDiameter.VariableHolder.Value = null;
                        }
                        return;

                    case KeyType.Cylindrical:
                        if (control.Variable != null)
                        {
                            control.UpdateData(Input.ParallelKey.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Woodruff.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Taper.Assembly.ShaftDiameter, true);
                            control.UpdateData(Input.Tangential.Assembly.ShaftDiameter, true);
                        }
                        else
                        {
                            Input.ParallelKey.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Woodruff.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Taper.Assembly.ShaftDiameter.VariableHolder.Value = null;
                            Input.Tangential.Assembly.ShaftDiameter.VariableHolder.Value = null;
                        }
                        return;
                }
            }

            // Propagation happens only when the changed control is the shaft diameter field.
            bool numericControlDiameter = isNumericControlDiameter();
            if (!numericControlDiameter)
                return;

            updateVariables();
        }

        /// <summary>
        /// When the custom hub length field of a parallel or woodruff dialog changes, its value
        /// becomes both the automatic and the working hub length; other key types and controls are
        /// ignored.
        /// </summary>
        private void OnHubCustomLengthChanged(NumericInputControl control)
        {
            bool isNumericControlCustomLength()
            {
                if (dialog is KeyJointParallelDialog parallelKeyDialog
                    && control == parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLengthNumeric)
                {
                    return true;
                }
                else if (dialog is KeyJointWoodruffDialog woodruffKeyDialog
                         && control == woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLengthNumeric)
                {
                    return true;
                }
                return false;
            }

            KeyType keyType = Input.CommonParameters.KeyType;
            bool numericControlCustomLength = isNumericControlCustomLength();
            if (!numericControlCustomLength)
                return;

            // Both lengths are overwritten, so the next recalculation uses the custom length; a
            // custom length of 25 gives AutoHubLength 25 and HubLength 25.
            Input.CommonParameters.AutoHubLength = Input.CommonParameters.CustomHubLength;
            Input.CommonParameters.HubLength = Input.CommonParameters.CustomHubLength;
        }

        /// <summary>
        /// Zero the variable in dialog's numbers which represent X-offset in case if key joint
        /// is tangential tapper and offset control has a variable.
        /// If it wasn't check when recalculate there might be exception because Unit of variable
        /// does not match units of quantity.
        /// </summary>
        /// <param name="control"> Sender of event </param>
        private void OnXOffsetChanged(NumericInputControl control)
        {
            // Only the offset field with a variable attached is of interest; every other control
            // returns here.
            if (control != dialog.ConnectionDialog.OffsetAgainstBaseNumeric || control.Variable == null)
                return;

            if (Input.CommonParameters.KeyType == KeyType.Tangential)
            {
                control.Variable = null;
            }
        }
        #endregion OnNumericInputControlChanged

        #region OnPluginEntityPartChanged
        /// <summary>
        /// Handles a new selection in a plugin entity part list. The sending frame decides whether
        /// the shaft (entity 0) or hub (entity 1) is changed, and the parent's object type decides
        /// whether the selected index refers to a wheel hub, an internal shaft step or an outer
        /// shaft step. Afterwards the leading entity is updated, and the handler recalculates and
        /// reloads the dialog.
        /// </summary>
        private void OnPluginEntityPartChanged(ParentSelect parentSelect, object sender)
        {
            // The selected list index is used directly as the hub or step index in every branch.
            int index = parentSelect.SelectedIndex;
            int stepIndex = 0;
            KeyCreationInfo creationInfo = KeyJoint.Input.CommonParameters.KeyCreationInfo;
            InputMenuCommonParameters commonParams = KeyJoint.Input.CommonParameters;
            int parentTypeId = 0;
            int entityNumber = -1;

            // When the sender is neither frame's part list, parentTypeId stays 0 and the switch
            // below throws.
            if (sender == dialog.ConnectionDialog.KeyParentShaftFrame.PluginEntityPartSelect)
            {
                parentTypeId = KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentObjectType;
                entityNumber = 0;
            }
            if (sender == dialog.ConnectionDialog.KeyParentHubFrame.PluginEntityPartSelect)
            {
                parentTypeId = KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.ParentObjectType;
                entityNumber = 1;
            }

            ExternalOperation masterOperation = null;

            // The parent's object type, not the frame, selects the branch, so a hub frame bound to
            // a shaft operation goes through the shaft branch with entityNumber 1.
            switch (parentTypeId)
            {
                // A hub bound to a hub-type operation: wheel hubs are handled by setHubData, shaft
                // operations by the internal-step code below.
                case HubOperationProxyId:
                    masterOperation = Context.Document.GetObjectById(KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id) as ExternalOperation;

                    setHubData((int)JointPart.Hub);

                    // For a shaft operation used as hub, the selected index picks an internal
                    // step; its body length becomes the hub length.
                    if (masterOperation.ConstObject is ShaftOperation shaftOperation)
                    {
                        KeyJoint.Input.SetShaftData(shaftOperation, StepLocation.Internal, index);

                        string indexName = Input.CommonParameters.AvailableWheelInnerPartNames[index];
                        KeyJoint.Input.SetHubLength(shaftOperation.Input.Geometry.InternalShaftSteps.List[index].Body.Length);

                        creationInfo.HubParent.LocationTag = null;
                        creationInfo.SetData(masterOperation, (int)JointPart.Hub);

                        // The hub parent is linked back to this joint's own id, and the hub keyway
                        // is marked as made on the plugin detail.
                        creationInfo.HubParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                        KeyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
                        KeyJoint.Input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.OnPluginDetail;

                        commonParams.SelectedShaftPartIndex = index;
                        // The step id is looked up from the same internal step, so the index and
                        // id stored in the parameters refer to one step.
                        commonParams.ConnectedHubPluginEntity.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);
                        KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.SetNewSelectedIndexById(KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.SelectedId, masterOperation, (int)JointPart.Hub);
                        creationInfo.ShaftParent.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);
                        commonParams.SelectedShaftPartId = KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId;
                    }
                    break;
                case ShaftOperationProxyId:
                    if (entityNumber == (int)JointPart.Hub)
                    {
                        setShaftData(KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.EntityNumber);
                    }
                    else if (entityNumber == (int)JointPart.Shaft)
                    {
                        setShaftData(KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.EntityNumber);
                    }

                    break;
                default:
                    // Reached for parent type 0 or any id other than 102 and 103; OnDialogChanged
                    // catches the exception.
                    throw new ArgumentOutOfRangeException("parentTypeId", parentTypeId, null);
            }

            // Copies the selected wheel hub's length, inner diameter and data into Input and marks
            // the hub keyway as made on the wheel. When hub geometry was already built, the old
            // parent is marked for deletion and the creation info is refilled before the new ids
            // are stored.
            void setHubData(int entityNumber)
            {
                if (masterOperation.ConstObject is WheelOperation wheelOperation)
                {
                    string indexName = Input.CommonParameters.AvailableWheelInnerPartNames[index];
                    KeyJoint.Input.SetHubLength(wheelOperation.Input.Hub.Lengths.Parameters[index]);
                    Input.SetShaftDiameter(wheelOperation.Input.Hub.InnerDiameters.Parameters[index]);
                    KeyJoint.Input.SetHubData(wheelOperation, index, stepIndex);

                    // The location tag tells later steps that the hub parent is a wheel hub rather
                    // than a shaft step.
                    creationInfo.HubParent.LocationTag = MachineryLocationTagValues.Hub;
                    KeyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
                    KeyJoint.Input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.OnPluginDetail;

                    commonParams.SelectedWheelPartIndex = index;
                    commonParams.ConnectedHubPluginEntity.SelectedIndex = index;

                    // Without built geometry only the ids change; otherwise the old parent must be
                    // queued for deletion first, so that its built geometry can be removed.
                    if (!KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.IsGeometryBuild)
                    {
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId = GetWheelEntityIdByIndex(wheelOperation, index, WheelEntity.Hub);
                        commonParams.SelectedWheelPartId = GetWheelHubIdByIndexName(wheelOperation, indexName);
                    }
                    else
                    {
                        // Marking for deletion comes before SetData, which overwrites the parent
                        // information with the new operation.
                        GearingAndJointHelper.MarkAsToDeleteParent(KeyJoint.Input, entityNumber, JointCreationOption.DeleteFromJointOrGearing);
                        creationInfo.SetData(masterOperation, entityNumber);
                        if (entityNumber == (int)JointPart.Shaft)
                        {
                            creationInfo.ShaftParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                        }
                        else
                        {
                            creationInfo.HubParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                        }

                        KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId = GetWheelEntityIdByIndex(wheelOperation, index, WheelEntity.Hub);
                        commonParams.SelectedWheelPartId = GetWheelHubIdByIndexName(wheelOperation, indexName);
                    }
                }
            }

            // Resolves the master operation from the connected shaft or hub entity and, when it is
            // a shaft operation, binds an outer step as shaft or an internal step as hub. The
            // binding LCS comes from the operation's base LCS, and built geometry makes it queue
            // the old parent for deletion and refresh the shaft or hub length from the step body.
            void setShaftData(int entityNumber)
            {
                if (entityNumber == (int)JointPart.Shaft)
                {
                    masterOperation = Context.Document.GetObjectById(KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id) as ExternalOperation;
                }
                else if (entityNumber == (int)JointPart.Hub)
                {
                    masterOperation = Context.Document.GetObjectById(KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id) as ExternalOperation;
                }

                // Returns without changes when the stored id no longer resolves or does not point
                // to a shaft operation.
                if (!(masterOperation?.ConstObject is ShaftOperation shaftOperation))
                    return;

                if (entityNumber == (int)JointPart.Shaft)
                {
                    // References of the shaft operation are refreshed before its steps and base
                    // LCS are read.
                    shaftOperation.UpdateReferences(Context.Document);
                    KeyJoint.Input.SetShaftData(shaftOperation, StepLocation.External, index);

                    // The key binding LCS follows the shaft operation's base LCS.
                    KeyJoint.SetKeyBindingLCS((int)JointPart.Shaft, shaftOperation.BaseLCS.Value as PointsLCS);

                    KeyJoint.Input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity = true;
                    KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.OnPluginDetail;

                    KeyJoint.Input.CommonParameters.SelectedShaftPartIndex = index;
                    KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.SelectedIndex = index;
                    // The same outer step id is written to the parent, the connected entity and
                    // the common parameters, so all three agree.
                    if (!KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.IsGeometryBuild)
                    {
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.External);
                        KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.External);
                        KeyJoint.Input.CommonParameters.SelectedShaftPartId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.External);
                    }
                    else
                    {
                        // Built geometry: the old parent is queued for deletion before SetData
                        // replaces it, and the shaft length is taken from the newly selected step.
                        GearingAndJointHelper.MarkAsToDeleteParent(KeyJoint.Input, entityNumber, JointCreationOption.DeleteFromJointOrGearing);
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.SetData(masterOperation, (int)JointPart.Shaft);
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.External);
                        KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.External);
                        KeyJoint.Input.CommonParameters.SelectedShaftPartId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.External);

                        // ElementAt uses the selected index unchecked; an index beyond the outer
                        // steps throws, which OnDialogChanged catches.
                        KeyJoint.Input.CommonParameters.ShaftLength.Set(shaftOperation.Input.Geometry.OuterShaftSteps.List.ElementAt(index).Body.Length);
                    }
                }
                else if (entityNumber == (int)JointPart.Hub)
                {
                    // Hub on a shaft operation: the same steps as above, but on internal steps and
                    // the hub fields.
                    shaftOperation.UpdateReferences(Context.Document);

                    KeyJoint.Input.SetShaftData(shaftOperation, StepLocation.Internal, index);
                    KeyJoint.SetKeyBindingLCS((int)JointPart.Hub, shaftOperation.BaseLCS.Value as PointsLCS);

                    KeyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
                    KeyJoint.Input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.OnPluginDetail;

                    KeyJoint.Input.CommonParameters.SelectedWheelPartIndex = index;
                    KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.SelectedIndex = index;
                    if (!KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.IsGeometryBuild)
                    {
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);
                        KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);
                        KeyJoint.Input.CommonParameters.SelectedWheelPartId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);
                    }
                    else
                    {
                        GearingAndJointHelper.MarkAsToDeleteParent(KeyJoint.Input, entityNumber, JointCreationOption.DeleteFromJointOrGearing);
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.SetData(masterOperation, (int)JointPart.Hub);
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);
                        KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.SelectedId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);
                        KeyJoint.Input.CommonParameters.SelectedWheelPartId = GetShaftStepIdByIndex(shaftOperation, index, StepLocation.Internal);

                        KeyJoint.Input.CommonParameters.HubLength.Set(shaftOperation.Input.Geometry.InternalShaftSteps.List.ElementAt(index).Body.Length);
                    }
                }
            }

            // Runs after either branch with the resolved operation and index, so the key follows
            // the newly selected part.
            KeyJoint.SetLeadingEntityDataToKey(KeyJoint, masterOperation, KeyJoint.GetKeyLeadingEntity(), Context.Document, index);

            Recalculate();
            LoadInput();
        }
        #endregion OnPluginEntityPartChanged

        #region OnTaperKeyStandardSelect
        /// <summary>
        /// For the DIN 6881 and DIN 6889 taper key standards only a hub keyway is made, so any
        /// shaft binding is released: the plugin parent, the native shaft fragment reference and
        /// the native shaft creation info. Other standards change nothing.
        /// </summary>
        private void OnTaperKeyStandardSelect(TaperKeyStandardSelect taperKeyStandardSelect)
        {
            if (taperKeyStandardSelect.SelectedEnum == StandardForTaperKey.DIN6881 || taperKeyStandardSelect.SelectedEnum == StandardForTaperKey.DIN6889)
            {
                Context.KeyJoint.Input.Taper.Model.KeywaysToCreate = KeywaysToCreate.HubKeyway;

                RemoveParentInformation(0);

                Context.KeyJoint.ShaftFragment.SetReference(null);
                Context.KeyJoint.Input.CommonParameters.KeyCreationInfo.RemoveNativeInformation(0);
                return;
            }
        }
        #endregion OnTaperKeyStandardSelect

        #region OnToggleControlChanged
        /// <summary>
        /// Handles the hub's create-bore toggle. Checking it with a known hub end face turns bore
        /// creation on and, if no bore face is known yet, searches a cylinder and then a cone next
        /// to the end face and takes the hub length from the binding info. Unchecking drops the
        /// bore faces. Both paths update the native hub mode and LCS data, recalculate, reload and
        /// save.
        /// </summary>
        private void OnToggleControlChanged(ToggleControl toggle)
        {
            if (toggle == dialog.ConnectionDialog.NativeHubFrame.CreateBoreToggle)
            {
                if (toggle.CheckState == CheckState.Checked)
                {
                    // The face search looks on the outer side of the end face.
                    bool outer = true;

                    TopolReference topolRef = Context.HubTopolRefs.End;
                    if (topolRef == null)
                        return;

                    Input.CommonParameters.CreateBore = true;

                    // A cylinder is tried first; a cone is searched only when no cylinder is
                    // found, and the hub length is set only when one of them is found.
                    if (Context.HubTopolRefs.Cylinder == null && Context.HubTopolRefs.Cone == null)
                    {
                        Context.HubTopolRefs.Cylinder = FindCylFaceBySideFace(topolRef, outer);
                        if (Context.HubTopolRefs.Cylinder != null)
                        {
                            Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                        }
                        else
                        {
                            Context.HubTopolRefs.Cone = FindConeFaceBySideFace(topolRef, outer);
                            if (Context.HubTopolRefs.Cone != null)
                            {
                                Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                            }
                        }
                    }
                }
                else
                {
                    // Unchecking removes both possible bore faces, so CheckTopolOnHub below sets
                    // the hub mode to None.
                    Context.HubTopolRefs.Cylinder = null;
                    Context.HubTopolRefs.Cone = null;
                    Input.CommonParameters.CreateBore = false;
                }

                // The mode check and LCS data read happen for both toggle states.
                CheckTopolOnHub(Context);
                Input.CommonParameters.HubNativeFragmentLCSParams.GetNativeEntityData(Context.BindingInfo, KeywayEntity.Hub);

                Recalculate();
                LoadInput();

                // The closing save pass reads the dialog again after the reload.
                IsSaved = true;
                dialog.UpdateData(this);
            }
        }
        #endregion OnToggleControlChanged

        /// <summary>
        /// Passes the selected index of the shaft or hub part list to the helper that changes the
        /// binding location; the hub list gives entity 1, the shaft list entity 0.
        /// </summary>
        private void BindingLocationSelect(object sender)
        {
            ParentSelect parentSelect = null;
            int entityNumber = 0;

            if (sender == dialog.ConnectionDialog.KeyParentHubFrame.PluginEntityPartSelect)
            {
                parentSelect = dialog.ConnectionDialog.KeyParentHubFrame.PluginEntityPartSelect;
                entityNumber = 1;
            }

            if (sender == dialog.ConnectionDialog.KeyParentShaftFrame.PluginEntityPartSelect)
            {
                parentSelect = dialog.ConnectionDialog.KeyParentShaftFrame.PluginEntityPartSelect;
                entityNumber = 0;
            }

            GearingAndJointHelper.ChangeGearingOrJointLocationSelect(parentSelect.SelectedIndex, Input, entityNumber, Context.Document);
        }

        /// <summary>
        /// Select Id for shaft operation step by index, depending on StepLocation
        /// </summary>
        /// <param name="shaftOperation"> Needed Shaft operation </param>
        /// <param name="index"> Index of step </param>
        /// <param name="stepLocation"> Internal or external location of Shaft Steps </param>
        /// <returns> Id of Step </returns>
        public int GetShaftStepIdByIndex(ShaftOperation shaftOperation, int index, StepLocation stepLocation)
        {
            // The index is not range-checked here; it must be valid for the chosen step list.
            if (stepLocation == StepLocation.External)
            {
                return shaftOperation.Input.Geometry.OuterShaftSteps.List[index].Id;
            }
            else
            {
                return shaftOperation.Input.Geometry.InternalShaftSteps.List[index].Id;
            }
        }

        /// <summary>
        /// Select Id for wheel operation hub by index
        /// </summary>
        /// <param name="wheelOperation"> Needed Wheel operation </param>
        /// <param name="index"> Index of wheel element </param>
        /// <param name="wheelEntity"> Wheel element </param>
        /// <returns> Id of Wheel element </returns>
        public int GetWheelEntityIdByIndex(WheelOperation wheelOperation, int index, WheelEntity wheelEntity)
        {
            // Entities other than hub and rim give -1.
            switch (wheelEntity)
            {
                case WheelEntity.Hub:
                    return wheelOperation.Input.Hub.IDs[index];

                case WheelEntity.Rim:
                    return wheelOperation.Input.Rim.IDs[index];

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Gets additional rotation angle around connecting LCS's X-axis by cosine.
        /// RU:
        /// Вычислить ДОПОЛНИТЕЛЬНЫЙ угол вращения вокруг оси X связывающих CK по косинусу.
        /// </summary>
        /// <param name="keyJoint"> Key joint. </param>
        /// <param name="document"> Link to document for queries. </param>
        /// <returns> Additional rotation angle around L connecting LCS's X-axis by cosine. </returns>
        public static double GetAdditionalXRotationAngleOld(KeyJoint keyJoint, Document document)
        {
            // Returns 0 when either binding LCS cannot be found.
            PointsLCS shaftLCS = GetShaftkeywayBindingLCS(keyJoint, document);
            if (shaftLCS == null)
                return 0;

            PointsLCS hubLCS = GetHubkeywayBindingLCS(keyJoint, document);
            if (hubLCS == null)
                return 0;

            double cosAlpha = 1;

            if (!TFlex.Gears.Plugin.Key.Utilities.IsAngleBetweenDirectionsPositive(shaftLCS.Geometry.DirectionY, hubLCS.Geometry.DirectionY, shaftLCS.Geometry.DirectionX))
                cosAlpha *= -1;

            double backCos = cosAlpha * TFlex.Gears.Plugin.Key.Utilities.GetCosBetweenDirections(shaftLCS.Geometry.DirectionY, hubLCS.Geometry.DirectionY);

            if ((BaseDirection)shaftLCS.Geometry.DirectionX.NormalizedVector() != hubLCS.Geometry.DirectionX.NormalizedVector())
                backCos = 180 - backCos;

            return backCos;
        }

        /// <summary>
        /// Gets additional rotation angle around connecting LCS's X-axis by cosine.
        /// </summary>
        /// <param name="keyJoint"> Key joint. </param>
        /// <param name="document"> Link to document for queries. </param>
        /// <returns> Additional rotation angle around L connecting LCS's X-axis by cosine. </returns>
        public static double GetAdditionalXRotationAngle(KeyJoint keyJoint, Document document)
        {
            // Returns the cosine of the angle between the shaft and hub zero-angle directions as
            // given by GetCosBetweenDirections, negated when IsAngleBetweenDirectionsPositive
            // reports that the turn about the shaft X direction is not positive. It is 0 when
            // either side has no usable LCS data. CheckLeadingLCSs stores the value as
            // AngleBetweenShaftAndHubLCSs.
            UsableLCSParams shaftLCSParams = GetUsableLCSParams(keyJoint, document, KeywayEntity.Shaft);
            if (shaftLCSParams == null)
                return 0;

            UsableLCSParams hubLCSParams = GetUsableLCSParams(keyJoint, document, KeywayEntity.Hub);
            if (hubLCSParams == null)
                return 0;

            // The zero-angle direction components act as the Y directions compared below.
            Direction shaftDirY = new Direction(shaftLCSParams.ZeroAngleDirectionX, shaftLCSParams.ZeroAngleDirectionY, shaftLCSParams.ZeroAngleDirectionZ);
            Direction hubDirY = new Direction(hubLCSParams.ZeroAngleDirectionX, hubLCSParams.ZeroAngleDirectionY, hubLCSParams.ZeroAngleDirectionZ);

            // Only the shaft's X direction is needed; it serves as the axis that decides the sign.
            Direction shaftDirX = new Direction(shaftLCSParams.DirectionX, shaftLCSParams.DirectionY, shaftLCSParams.DirectionZ);

            double cosAlpha = 1;

            // With a cosine of 0.5 and a negative turn, the method returns -0.5.
            if (!TFlex.Gears.Plugin.Key.Utilities.IsAngleBetweenDirectionsPositive(shaftDirY, hubDirY, shaftDirX))
                cosAlpha *= -1;

            double backCos = cosAlpha * TFlex.Gears.Plugin.Key.Utilities.GetCosBetweenDirections(shaftDirY, hubDirY);

            return backCos;
        }

        /// <summary>
        /// Gets additional translation by X axis between shaft and hub
        /// </summary>
        /// <param name="keyJoint">Key joint</param>
        /// <param name="document">Document</param>
        /// <returns> Gets additional translation by X axis between shaft and hub</returns>
        public static double GetShaftHubStartOffset(KeyJoint keyJoint, Document document)
        {
            // Computes the axial offset between shaft and hub starts: the distance between the two
            // binding LCSs, less the start of the selected outer shaft step, with the start of the
            // selected internal hub step subtracted when the axes point the same way and added
            // otherwise. It is 0 when either side has no LCS data.
            UsableLCSParams shaftLCSParams = GetUsableLCSParams(keyJoint, document, KeywayEntity.Shaft);
            if (shaftLCSParams == null)
                return 0;

            UsableLCSParams hubLCSParams = GetUsableLCSParams(keyJoint, document, KeywayEntity.Hub);
            if (hubLCSParams == null)
                return 0;

            double narezkaShaftOffset = 0;
            double narezkaHubOffset = 0;

            // from shaft master operation
            if (document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id) is ExternalOperation shaftMasterOperation)
            {
                if (shaftMasterOperation.ConstObject is ShaftOperation shaftShaftOperation)
                {
                    // A shaft part index outside the outer step list counts as a step starting at
                    // 0.
                    if (keyJoint.Input.CommonParameters.SelectedShaftPartIndex < 0 || keyJoint.Input.CommonParameters.SelectedShaftPartIndex >= shaftShaftOperation.Input.Geometry.OuterShaftSteps.List.Count)
                    {
                        narezkaShaftOffset = 0;
                    }
                    else
                    {
                        narezkaShaftOffset = shaftShaftOperation.Input.Geometry.OuterShaftSteps.List.ElementAt(keyJoint.Input.CommonParameters.SelectedShaftPartIndex).Body.StartCoordinate;
                    }
                }
            }

            // from hub master operation
            if (document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id) is ExternalOperation hubMasterOperation)
            {
                if (hubMasterOperation.ConstObject is ShaftOperation hubShaftOperation)
                {
                    narezkaHubOffset = hubShaftOperation.Input.Geometry.InternalShaftSteps.List.ElementAt(keyJoint.Input.CommonParameters.SelectedWheelPartIndex).Body.StartCoordinate;
                }
            }

            // With an LCS distance of 50, a shaft step start of 10 and a hub step start of 5,
            // co-directed axes give 35 and opposed axes give 45.
            double offset = shaftLCSParams.GetDistanceTo(hubLCSParams);
            offset -= narezkaShaftOffset;

            if (shaftLCSParams.AreAxesCoDirected(hubLCSParams))
            {
                offset -= narezkaHubOffset;
            }
            else
            {
                offset += narezkaHubOffset;
            }

            return offset;
        }

        /// <summary>
        /// Define is shaft and hub codirected
        /// </summary>
        /// <param name="keyJoint">Key joint</param>
        /// <param name="document">Document</param>
        /// <returns></returns>
        public static bool AreShaftAndHubCoDirected(KeyJoint keyJoint, Document document)
        {
            // Missing LCS data on either side counts as co-directed.
            UsableLCSParams shaftLCSParams = GetUsableLCSParams(keyJoint, document, KeywayEntity.Shaft);
            if (shaftLCSParams == null)
                return true;

            UsableLCSParams hubLCSParams = GetUsableLCSParams(keyJoint, document, KeywayEntity.Hub);
            if (hubLCSParams == null)
                return true;

            return shaftLCSParams.AreAxesCoDirected(hubLCSParams);
        }

        /// <summary>
        /// Reports whether the shaft and hub binding LCSs lie on one common X axis. A missing LCS
        /// on either side counts as correct, so CheckLeadingLCSs raises its positioning warning
        /// only when both exist.
        /// </summary>
        public static bool AreLCSsCorrect(KeyJoint keyJoint, Document document)
        {
            PointsLCS shaftLCS = GetShaftkeywayBindingLCS(keyJoint, document);
            if (shaftLCS == null)
                return true;

            PointsLCS hubLCS = GetHubkeywayBindingLCS(keyJoint, document);
            if (hubLCS == null)
                return true;

            return GearingAndJointHelper.AreLCSsOnSameAxis(shaftLCS, LeadingAxis.X, hubLCS, LeadingAxis.X, false);
        }

        /// <summary>
        /// A native shaft takes precedence: its LCS is looked up by the stored side face LCS name;
        /// a plugin shaft's LCS is looked up by the connected entity's binding LCS id. Null when
        /// neither exists or the lookup finds no points LCS.
        /// </summary>
        public static PointsLCS GetShaftkeywayBindingLCS(KeyJoint keyJoint, Document document)
        {
            if (keyJoint.DoesNativeShaftExist())
            {
                return document.GetObjectByName(keyJoint.Input.CommonParameters.ShaftSideFaceLcsName) as PointsLCS;
            }
            else if (keyJoint.DoesPluginShaftExist())
            {
                return document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.BindingLCSId) as PointsLCS;
            }

            return null;
        }

        /// <summary>
        /// Same lookup order as for the shaft: native hub LCS by name first, then the plugin hub's
        /// binding LCS by id.
        /// </summary>
        public static PointsLCS GetHubkeywayBindingLCS(KeyJoint keyJoint, Document document)
        {
            if (keyJoint.DoesNativeHubExist())
            {
                return document.GetObjectByName(keyJoint.Input.CommonParameters.HubSideFaceLcsName) as PointsLCS;
            }
            else if (keyJoint.DoesPluginHubExist())
            {
                return document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.BindingLCSId) as PointsLCS;
            }

            return null;
        }

        /// <summary>
        /// For a native side, returns the LCS parameters stored in the common parameters; for a
        /// plugin side, builds new parameters from the binding LCS on every call. Null when the
        /// side has neither, or when the plugin binding LCS cannot be found.
        /// </summary>
        public static UsableLCSParams GetUsableLCSParams(KeyJoint keyJoint, Document document, KeywayEntity entity)
        {
            if (entity == KeywayEntity.Shaft)
            {
                if (keyJoint.DoesNativeShaftExist())
                {
                    return keyJoint.Input.CommonParameters.ShaftNativeFragmentLCSParams;
                }
                else if (keyJoint.DoesPluginShaftExist())
                {
                    // The plugin binding LCS is found by id, so a deleted LCS gives null rather
                    // than stale data.
                    PointsLCS bindingLCS = document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.BindingLCSId) as PointsLCS;
                    if (bindingLCS == null)
                        return null;

                    UsableLCSParams lcsData = new UsableLCSParams();
                    lcsData.GetLCSData(bindingLCS);
                    return lcsData;
                }
            }
            else
            {
                if (keyJoint.DoesNativeHubExist())
                {
                    return keyJoint.Input.CommonParameters.HubNativeFragmentLCSParams;
                }
                else if (keyJoint.DoesPluginHubExist())
                {
                    PointsLCS bindingLCS = document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.BindingLCSId) as PointsLCS;
                    if (bindingLCS == null)
                        return null;

                    UsableLCSParams lcsData = new UsableLCSParams();
                    lcsData.GetLCSData(bindingLCS);
                    return lcsData;
                }
            }

            return null;
        }

        public static int GetWheelHubIdByIndexName(WheelOperation wheelOperation, string indexName)
        {
            // Linear search by hub name; returns the id at the first matching position, or 0 when
            // no hub has that name.
            for (int i = 0; i < wheelOperation.Input.Hub.Count; i++)
            {
                if (wheelOperation.Input.Hub.Names.ElementAt(i).Name == indexName)
                {
                    return wheelOperation.Input.Hub.IDs.ElementAt(i);
                }
            }
            return 0;
        }

        /// <summary>
        /// Same search over the rim list: the first rim whose name matches gives its id, no match
        /// gives 0.
        /// </summary>
        public static int GetWheelRimIdByIndex(WheelOperation wheelOperation, string indexName)
        {
            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (wheelOperation.Input.Rim.Names.ElementAt(i).Name == indexName)
                {
                    return wheelOperation.Input.Rim.IDs.ElementAt(i);
                }
            }
            return 0;
        }

        #region OnButtonPressed
        /// <summary>
        /// Handles dialog buttons. The strength button runs the analysis; the release and remove
        /// buttons drop the plugin parent or the native fragment of the shaft or hub; the tolerance
        /// button opens a modal window for the current key type and then saves, recalculates and
        /// reloads.
        /// </summary>
        private void OnButtonPressed(ButtonControl button)
        {
            // The strength button returns before any other branch; OnDialogChanged then
            // recalculates without clearing its messages.
            if (button == dialog.StrengthResultsDialog.StartAnalysisButton)
            {
                OnStartStrengthAnalysisClicked();

                return;
            }
            else if (button == dialog.ConnectionDialog.KeyParentShaftFrame.PluginEntityReleaseButton)
            {
                // Releasing a plugin parent also clears the flag that the keyway is made on the
                // plugin entity, and reloads the dialog.
                RemoveParentInformation(0);

                Input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity = false;
                LoadInput();
                return;
            }
            else if (button == dialog.ConnectionDialog.KeyParentHubFrame.PluginEntityReleaseButton)
            {
                RemoveParentInformation(1);

                Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = false;
                LoadInput();
                return;
            }
            else if (button == dialog.ConnectionDialog.NativeShaftFrame.RemoveButton)
            {
                // Removing a native face clears the fragment reference and the native creation
                // info of that side only; entity 0 is the shaft, entity 1 the hub.
                Context.KeyJoint.ShaftFragment.SetReference(null);
                Context.KeyJoint.Input.CommonParameters.KeyCreationInfo.RemoveNativeInformation(0);
                return;
            }
            else if (button == dialog.ConnectionDialog.NativeHubFrame.RemoveButton)
            {
                Context.KeyJoint.HubFragment.SetReference(null);
                Context.KeyJoint.Input.CommonParameters.KeyCreationInfo.RemoveNativeInformation(1);
                return;
            }
            else if (button == dialog.ToleranceDialog.KeyJointToleranceModalWindowButton)
            {
                // One window class per key type; for a key type outside the five cases the window
                // stays null.
                KeyJointDialogBase window = null;

                switch (dialog.ModelDialog.KeyTypeSelect.SelectedEnum)
                {
                    case KeyType.Parallel:
                        window = new ParallelKeyJointToleranceParametersWindow(dialog);
                        break;
                    case KeyType.Woodruff:
                        window = new WoodruffKeyJointToleranceParametersWindow(dialog);
                        break;
                    case KeyType.Taper:
                        window = new TaperKeyJointToleranceParametersWindow(dialog);
                        break;
                    case KeyType.Tangential:
                        window = new TangentialKeyJointToleranceParametersWindow(dialog);
                        break;
                    case KeyType.Cylindrical:
                        window = new CylindricalKeyJointToleranceParametersWindow(dialog);
                        break;
                }
                // The window is first filled from the handler with IsSaved false.
                IsSaved = false;
                window.UpdateData(this);

                // On each edit inside the window, the values are saved with IsSaved true and
                // immediately loaded back with IsSaved false, so the window shows values refreshed
                // from its own edits.
                window.DialogEvents.InputChanged += (object changedSender, EventArgs changedArgs) =>
                {
                    IsSaved = true;
                    window.UpdateData(this);

                    IsSaved = false;
                    window.UpdateData(this);
                };
                
                // Confirming the window saves it one last time; cancelling skips that save, but
                // the steps after the window still run.
                if (window.ShowDialog())
                {
                    IsSaved = true;
                    window.UpdateData(this);
                    IsSaved = false;
                }
                _command?.ReinitAutomenuAndButtons();

                // After the window closes, the main dialog is saved, recalculated and reloaded so
                // it reflects any tolerance changes.
                SaveInput();

                Recalculate();
                LoadInput();
            }
        }
        #endregion OnButtonPressed

        #region ControlChanges

        /// <summary>
        /// Flips a cone to the other side by swapping the left and right custom diameters of both
        /// shaft and hub, in the dialog fields and in Input alike. Only parallel and woodruff
        /// dialogs are affected. Left 40 and right 50 become left 50 and right 40.
        /// </summary>
        private void OnConeSideSelect()
        {
            if (dialog is KeyJointParallelDialog parallelKeyDialog)
            {
                double value = parallelKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric.Value;
                parallelKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric.Value = parallelKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric.Value;
                parallelKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric.Value = value;

                value = Input.CommonParameters.CustomShaftLeftDiameter.Value;
                Input.CommonParameters.CustomShaftLeftDiameter.Value = Input.CommonParameters.CustomShaftRightDiameter.Value;
                Input.CommonParameters.CustomShaftRightDiameter.Value = value;

                value = parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric.Value;
                parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric.Value = parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric.Value;
                parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric.Value = value;

                value = Input.CommonParameters.CustomHubLeftDiameter.Value;
                Input.CommonParameters.CustomHubLeftDiameter.Value = Input.CommonParameters.CustomHubRightDiameter.Value;
                Input.CommonParameters.CustomHubRightDiameter.Value = value;
            }

            if (dialog is KeyJointWoodruffDialog woodruffKeyDialog)
            {
                double value = woodruffKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric.Value;
                woodruffKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric.Value = woodruffKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric.Value;
                woodruffKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric.Value = value;

                value = Input.CommonParameters.CustomShaftLeftDiameter.Value;
                Input.CommonParameters.CustomShaftLeftDiameter.Value = Input.CommonParameters.CustomShaftRightDiameter.Value;
                Input.CommonParameters.CustomShaftRightDiameter.Value = value;

                value = woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric.Value;
                woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric.Value = woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric.Value;
                woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric.Value = value;

                value = Input.CommonParameters.CustomHubLeftDiameter.Value;
                Input.CommonParameters.CustomHubLeftDiameter.Value = Input.CommonParameters.CustomHubRightDiameter.Value;
                Input.CommonParameters.CustomHubRightDiameter.Value = value;
            }
        }

        /// <summary>
        /// Applies the hub bore type chosen for parallel and woodruff keys to the connected shaft
        /// surface type and the common bore type. When the shaft diameter differs from the mean of
        /// the custom shaft diameters, a cone recomputes the custom cone diameters and lengths from
        /// the shaft diameter, while a cylinder sets the shaft diameter from that mean. Taper,
        /// tangential and cylindrical keys are always set to a cylinder.
        /// </summary>
        private void OnHubBoreTypeSelect()
        {
            if (dialog is KeyJointParallelDialog parallelKeyDialog)
            {
                if (parallelKeyDialog.AssemblyBlockDialog.AssemblyDialog.HubBoreTypeSelect.SelectedEnum == HubBoreType.Cone)
                {
                    Input.ParallelKey.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cone;
                    Input.CommonParameters.HubBoreType = HubBoreType.Cone;
                    // A cone bore drops the shaft diameter's variable reference.
                    Input.ParallelKey.Assembly.ShaftDiameter.VariableHolder.ReleaseReference();
                }
                else
                {
                    Input.ParallelKey.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cylinder;
                    Input.CommonParameters.HubBoreType = HubBoreType.Cylinder;
                }

                // With custom shaft diameters 40 and 50 the mean is 45; a shaft diameter of 45
                // leaves everything as it is, while any other value triggers the updates below.
                if (!TFlex.Gears.Plugin.Key.Utilities.DoublesAreEqual(Input.ParallelKey.Assembly.ShaftDiameter, (Input.CommonParameters.CustomShaftLeftDiameter.Value + Input.CommonParameters.CustomShaftRightDiameter.Value) / 2))
                {
                    if (parallelKeyDialog.AssemblyBlockDialog.AssemblyDialog.HubBoreTypeSelect.SelectedEnum == HubBoreType.Cone)
                    {
                        // Cone: hub and shaft cone diameters are derived from the shaft diameter
                        // and written to both Input and the dialog fields, and the custom lengths
                        // are reset to the current hub and shaft lengths.
                        Input.CommonParameters.CalculateCustomHubLeftDiameter(Input.ParallelKey.Assembly.ShaftDiameter, Input.CommonParameters.AreShaftAndHubGoDirected);
                        Input.CommonParameters.CalculateCustomHubRightDiameter(Input.ParallelKey.Assembly.ShaftDiameter, Input.CommonParameters.AreShaftAndHubGoDirected);

                        parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric.Value = Input.CommonParameters.CustomHubLeftDiameter;
                        parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric.Value = Input.CommonParameters.CustomHubRightDiameter;

                        Input.CommonParameters.CustomHubLength.Set(Input.CommonParameters.HubLength);
                        parallelKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLengthNumeric.Set(Input.CommonParameters.CustomHubLength, false);

                        Input.CommonParameters.CalculateCustomShaftLeftDiameter(Input.ParallelKey.Assembly.ShaftDiameter);
                        Input.CommonParameters.CalculateCustomShaftRightDiameter(Input.ParallelKey.Assembly.ShaftDiameter);

                        parallelKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric.Value = Input.CommonParameters.CustomShaftLeftDiameter;
                        parallelKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric.Value = Input.CommonParameters.CustomShaftRightDiameter;

                        Input.CommonParameters.CustomShaftLength.Set(Input.CommonParameters.ShaftLength);
                        parallelKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLengthNumeric.Set(Input.CommonParameters.CustomShaftLength, false);
                    }
                    else
                    {
                        // Cylinder: the shaft diameter becomes the mean of the shaft cone
                        // diameters when a shaft keyway is made, else the mean of the hub cone
                        // diameters when only a hub keyway is made; with neither, it stays as it
                        // is.
                        if (Input.ParallelKey.Model.IsShaftKeywayToBeCreated)
                        {
                            Input.ParallelKey.Assembly.ShaftDiameter.Set((Input.CommonParameters.CustomShaftLeftDiameter + Input.CommonParameters.CustomShaftRightDiameter) / 2);
                        }
                        else if (Input.ParallelKey.Model.IsHubKeywayToBeCreated)
                        {
                            Input.ParallelKey.Assembly.ShaftDiameter.Set((Input.CommonParameters.CustomHubLeftDiameter + Input.CommonParameters.CustomHubRightDiameter) / 2);
                        }

                        parallelKeyDialog.AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric.Value = Input.ParallelKey.Assembly.ShaftDiameter;
                    }
                }
            }

            // Woodruff keys follow the same pattern, with their own keyway flags.
            if (dialog is KeyJointWoodruffDialog woodruffKeyDialog)
            {
                if (woodruffKeyDialog.AssemblyBlockDialog.AssemblyDialog.HubBoreTypeSelect.SelectedEnum == HubBoreType.Cone)
                {
                    Input.Woodruff.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cone;
                    Input.CommonParameters.HubBoreType = HubBoreType.Cone;
                }
                else
                {
                    Input.Woodruff.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cylinder;
                    Input.CommonParameters.HubBoreType = HubBoreType.Cylinder;
                    // Needed when changing from cone-cone to cylinder-cylinder base over (default) for woodruff on list
                    Input.Woodruff.ShaftKeyway.ShaftKeywayOffsetAgaistBase.Value += Input.CommonParameters.CustomHubLength.Value;
                }
                if (!TFlex.Gears.Plugin.Key.Utilities.DoublesAreEqual(Input.Woodruff.Assembly.ShaftDiameter, (Input.CommonParameters.CustomShaftLeftDiameter.Value + Input.CommonParameters.CustomShaftRightDiameter.Value) / 2))
                {
                    if (woodruffKeyDialog.AssemblyBlockDialog.AssemblyDialog.HubBoreTypeSelect.SelectedEnum == HubBoreType.Cone)
                    {
                        Input.CommonParameters.CalculateCustomHubLeftDiameter(Input.Woodruff.Assembly.ShaftDiameter, true);
                        Input.CommonParameters.CalculateCustomHubRightDiameter(Input.Woodruff.Assembly.ShaftDiameter, true);

                        woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric.Value = Input.CommonParameters.CustomHubLeftDiameter;
                        woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric.Value = Input.CommonParameters.CustomHubRightDiameter;

                        Input.CommonParameters.CustomHubLength.Set(Input.CommonParameters.HubLength);
                        woodruffKeyDialog.AssemblyBlockDialog.HubDialog.CustomHubLengthNumeric.Set(Input.CommonParameters.CustomHubLength, false);

                        Input.CommonParameters.CalculateCustomShaftLeftDiameter(Input.Woodruff.Assembly.ShaftDiameter);
                        Input.CommonParameters.CalculateCustomShaftRightDiameter(Input.Woodruff.Assembly.ShaftDiameter);

                        woodruffKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric.Value = Input.CommonParameters.CustomShaftLeftDiameter;
                        woodruffKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric.Value = Input.CommonParameters.CustomShaftRightDiameter;

                        Input.CommonParameters.CustomShaftLength.Set(Input.CommonParameters.ShaftLength);
                        woodruffKeyDialog.AssemblyBlockDialog.ShaftDialog.CustomShaftLengthNumeric.Set(Input.CommonParameters.CustomShaftLength, false);
                    }
                    else
                    {
                        if (Input.Woodruff.ShaftKeyway.IsShaftKeywayToBeCreated)
                        {
                            Input.Woodruff.Assembly.ShaftDiameter.Set((Input.CommonParameters.CustomShaftLeftDiameter + Input.CommonParameters.CustomShaftRightDiameter) / 2);
                        }
                        else if (Input.Woodruff.HubKeyway.IsHubKeywayToBeCreated)
                        {
                            Input.Woodruff.Assembly.ShaftDiameter.Set((Input.CommonParameters.CustomHubLeftDiameter + Input.CommonParameters.CustomHubRightDiameter) / 2);
                        }

                        woodruffKeyDialog.AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric.Value = Input.Woodruff.Assembly.ShaftDiameter;
                    }
                }
            }
            // These key types have no bore type choice here and are always bound to a cylindrical
            // surface.
            if (dialog is KeyJointTaperDialog)
            {
                Input.Taper.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cylinder;
                Input.CommonParameters.HubBoreType = HubBoreType.Cylinder;
            }
            if (dialog is KeyJointTangentialDialog)
            {
                Input.Tangential.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cylinder;
                Input.CommonParameters.HubBoreType = HubBoreType.Cylinder;
            }
            if (dialog is KeyJointCylindricalDialog)
            {
                Input.Cylindrical.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cylinder;
                Input.CommonParameters.HubBoreType = HubBoreType.Cylinder;
            }
        }

        /// <summary>
        /// Clearing the lock on the keyways-to-create control releases every shaft and hub binding,
        /// plugin parents and native fragments alike. The method always returns true.
        /// </summary>
        private bool OnKeywaysToCreateChange(KeywaysToCreateSelect control)
        {
            if (control.LockState == CheckState.Unchecked)
            {
                RemoveParentInformation(0);
                RemoveParentInformation(1);

                Context.KeyJoint.ShaftFragment.SetReference(null);
                Context.KeyJoint.Input.CommonParameters.KeyCreationInfo.RemoveNativeInformation(0);

                Context.KeyJoint.HubFragment.SetReference(null);
                Context.KeyJoint.Input.CommonParameters.KeyCreationInfo.RemoveNativeInformation(1);
            }

            return true;
        }

        /// <summary>
        /// Releases the plugin parent of the shaft (0) or hub (1): the parent is flagged for
        /// deletion, copied into the to-delete record when its geometry was built, the keyway and
        /// creation modes are cleared, the connected entity id is zeroed and the side's end and
        /// cylinder face references are dropped.
        /// </summary>
        private void RemoveParentInformation(int entityNumber)
        {
            ParentInformation parentInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, entityNumber);

            parentInfo.CreationOption = JointCreationOption.DeleteFromJointOrGearing;

            // The copy into the to-delete record must come before Reset below, otherwise the built
            // geometry would be recorded with empty parent data.
            if (parentInfo.IsGeometryBuild)
            {
                ParentInformation blindParentInformation = GearingAndJointHelper.GetParentInformationToDelete(Input, entityNumber);
                blindParentInformation.Assign(parentInfo);
            }

            // Entity numbers other than 0 and 1 skip this clean-up but are still marked and reset
            // below.
            if (entityNumber == (int)JointPart.Shaft)
            {
                KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.None;
                KeyJoint.Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.None;
                Input.CommonParameters.ConnectedShaftPluginEntity.Id = 0;

                Context.ShaftTopolRefs.End = null;
                Context.ShaftTopolRefs.Cylinder = null;
            }
            else if (entityNumber == (int)JointPart.Hub)
            {
                KeyJoint.Input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.None;
                KeyJoint.Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.None;
                Input.CommonParameters.ConnectedHubPluginEntity.Id = 0;

                Context.HubTopolRefs.End = null;
                Context.HubTopolRefs.Cylinder = null;
            }
            // Marking happens after the copy, so the to-delete record keeps the data of the
            // removed parent.
            GearingAndJointHelper.MarkAsToDeleteParent(KeyJoint.Input, entityNumber, JointCreationOption.DeleteFromJointOrGearing);

            // Reset clears the active parent information last, after everything that reads it.
            parentInfo.Reset();
            return;
        }
        #endregion ControlChanges

        /// <summary>
        /// Runs the strength analysis on the current model data, recalculating first if none
        /// exists. Success, meaning no blocking messages, makes the strength results actual and
        /// asks for a plot update; messages are copied into _errorMessagesContainer for
        /// OnDialogChanged to show.
        /// </summary>
        private void OnStartStrengthAnalysisClicked()
        {
            if (KeyModelData == null)
            {
                Recalculate();
            }

            // If recalculation still produced no model data, the analysis is skipped without any
            // message.
            if (KeyModelData == null)
                return;

            try
            {
                // Dialog updates made by the LoadInput below must not be handled as user changes.
                _blockUpdates = true;

                KeyModelDataCalculation.RecalculateStrength(Input, KeyModelData);
                // Blocking messages leave IsStrengthActual false, so earlier results are not
                // treated as current.
                if (!_data.KeyTypeModelData.ErrorMessagesContainer.HasBlockingMessages())
                {
                    IsStrengthActual = true;
                    IsPlotUpdateRequired = true;
                }

                LoadInput();

                // The messages are added after the reload; OnDialogChanged shows them once its own
                // reload is done.
                _errorMessagesContainer.ConcatContainers(_data.KeyTypeModelData.ErrorMessagesContainer, false, false);
            }
            catch (Exception)
            {
            }
            finally
            {
                _blockUpdates = false;
            }
        }

        /// <summary>
        /// Reacts to object select controls. When an edit begins, the command switches to the input
        /// state for that control so the next pick is routed correctly. When objects were really
        /// removed, the dialog is saved, the matching face references or parent information are
        /// dropped, and the handler recalculates, reloads and returns to the default state.
        /// </summary>
        private void OnObjectSelectControlChanged(object sender, EventArgs eventArgs)
        {
            if (_command == null || !(eventArgs is ObjectSelectControlStateUpdateEventArgs args) || Context == null)
                return;

            // A control not listed below leaves the command state unchanged.
            if (args.HasNewEditBegun)
            {
                // command state change

                if (sender == dialog.ConnectionDialog.NativeShaftFrame.EndSelect)
                    _command.State = BaseKeyJointCommand.InputState.ShaftEnd;
                else if (sender == dialog.ConnectionDialog.NativeShaftFrame.CylinderSelect)
                    _command.State = BaseKeyJointCommand.InputState.ShaftCylinder;
                else if (sender == dialog.ConnectionDialog.NativeHubFrame.EndSelect)
                    _command.State = BaseKeyJointCommand.InputState.HubEnd;
                else if (sender == dialog.ConnectionDialog.NativeHubFrame.CylinderSelect)
                    _command.State = BaseKeyJointCommand.InputState.HubCylinder;
                else if (sender == dialog.ConnectionDialog.RotationStartObjectSelect)
                    _command.State = BaseKeyJointCommand.InputState.ZeroAngleLCS;
            }
            else if (args.HasActuallyRemovedObjects())
            {
                // Saved before clearing references, so other values edited in the dialog are not
                // lost by the reload that follows.
                SaveInput();

                // entity delete

                if (sender == dialog.ConnectionDialog.NativeShaftFrame.EndSelect)
                    Context.ShaftTopolRefs.End = null;
                else if (sender == dialog.ConnectionDialog.NativeShaftFrame.CylinderSelect)
                {
                    Context.ShaftTopolRefs.Cylinder = null;
                    Context.ShaftTopolRefs.Cone = null;
                }
                else if (sender == dialog.ConnectionDialog.NativeHubFrame.EndSelect)
                    Context.HubTopolRefs.End = null;
                else if (sender == dialog.ConnectionDialog.NativeHubFrame.CylinderSelect)
                {
                    Context.HubTopolRefs.Cylinder = null;
                    Context.HubTopolRefs.Cone = null;
                }

                // delete parent information
                else if (sender == dialog.ConnectionDialog.KeyParentHubFrame.ObjectSelected)
                    RemoveParentInformation(1);
                else if (sender == dialog.ConnectionDialog.KeyParentShaftFrame.ObjectSelected)
                    RemoveParentInformation(0);

                // Runs for any removal, even from a control not listed above.
                Recalculate();
                LoadInput();

                // Returning to the default state ends any pick that was in progress.
                _command.State = BaseKeyJointCommand.InputState.Default;
            }
        }

        private void OnToleranceSelected(ParameterToleranceControl sender, EventArgs e)
        {
            if (sender == null || !(e is ToleranceSelectedArgs args))
                return;

            TFlex.Gears.Plugin.Key.ParameterTolerances faceToFaceDistance = GetTolerancesParameterFromSender(sender);
            if (faceToFaceDistance == null)
                return;

            faceToFaceDistance.Name = args.Selected.ToleranceField;

            faceToFaceDistance.LowerValue.Set(args.Selected.Min);
            faceToFaceDistance.UpperValue.Set(args.Selected.Max);
        }

        private TFlex.Gears.Plugin.Key.ParameterTolerances GetTolerancesParameterFromSender(ParameterToleranceControl sender)
        {
            return null;
        }

        /// <summary>
        /// Rebuilds the intermediate data from the current Input and binding info: the key model is
        /// calculated, the shaft and hub LCSs are checked, standard items are recalculated,
        /// diagnostics are refreshed if asked, and basic parameters are calculated only when no
        /// blocking warning is shown. Any exception is caught and discarded, which can leave model
        /// data null.
        /// </summary>
        private void Recalculate(object sender = null, bool updateDiagnostics = true)
        {
            _data = new KeyJointIntermediateRecalculationData()
            {
                Binding = Context.BindingInfo
            };
            // The dialog fills the calculation options; sender lets it react to the control that
            // triggered the change.
            dialog.FillOptions(_data.Options, sender);

            try
            {
                // _data was created just above, so its model data is null and this first pass runs
                // on every call; the second calculation below then works on Input after
                // RecalculateStandardItems has run once.
                if (_data.KeyTypeModelData == null)
                {
                    _data.KeyTypeModelData = KeyModelDataCalculation.CalculationKeyTypeModelData(Input);
                    CheckLeadingLCSs(_data.KeyTypeModelData);
                    Input.RecalculateStandardItems(_data);
                }

                _data.KeyTypeModelData = KeyModelDataCalculation.CalculationKeyTypeModelData(Input);
                CheckLeadingLCSs(_data.KeyTypeModelData);

                Input.RecalculateStandardItems(_data);

                // With updateDiagnostics false, old diagnostics remain and the new model messages
                // are not added here.
                if (updateDiagnostics)
                {
                    _diagnosticsHandler.ClearMessages();
                    _errorMessagesContainer.ConcatContainers(_data.KeyTypeModelData.ErrorMessagesContainer, false, false);
                    foreach (ResultMessage message in _errorMessagesContainer.Messages)
                    {
                        _diagnosticsHandler.ShowMessage(message);
                    }
                    _errorMessagesContainer.Messages.Clear();
                }

                // Blocking warnings from diagnostics skip the basic parameter calculation, so
                // partial data are not written back.
                if (!_diagnosticsHandler.HasBlockingWarnings)
                {
                    KeyModelDataCalculation.KeyModelDataBasicParametersCalculation(_data.KeyTypeModelData, Input);
                }

                // The automenu and buttons are reinitialised after each successful recalculation,
                // as their state can depend on the new data.
                _command.ReinitAutomenuAndButtons();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds a blocking positioning warning when the shaft and hub LCSs are not on a common X
        /// axis, unless a full recalculation is running. It then writes the angle, start offset and
        /// co-direction between shaft and hub into both the common parameters and the info model
        /// data, so later calculations and the dialog see the same values.
        /// </summary>
        private void CheckLeadingLCSs(KeyTypeModelData modelData)
        {
            // During a full recalculation a misplaced LCS raises no warning.
            if (!AreLCSsCorrect(KeyJoint, Context.Document) && !modelData.GeneralModelData.IsFullRecalculation)
            {
                string errorMessage = String.Format(Resources.IDS_Keyjoint_Key_Input_LCSsPositioningError);
                _data.KeyTypeModelData.ErrorMessagesContainer.AddMessage(errorMessage, lockCalculation: true, isWarning: true);
            }

            // Each value is computed once and copied into the model data, so the two copies cannot
            // differ.
            Input.CommonParameters.AngleBetweenShaftAndHubLCSs = GetAdditionalXRotationAngle(KeyJoint, Context.Document);
            modelData.InfoModelData.AngleBetweenShaftAndHubLCSs = Input.CommonParameters.AngleBetweenShaftAndHubLCSs;
            Input.CommonParameters.ShaftHubStartOffset = GetShaftHubStartOffset(KeyJoint, Context.Document);
            modelData.InfoModelData.ShaftHubStartOffset = Input.CommonParameters.ShaftHubStartOffset;
            Input.CommonParameters.AreShaftAndHubGoDirected = AreShaftAndHubCoDirected(KeyJoint, Context.Document);
            modelData.InfoModelData.AreShaftAndHubCoDirected = Input.CommonParameters.AreShaftAndHubGoDirected;
        }

        /// <summary>
        /// Reloads the dialog from Input: IsSaved is set to false, materials and the part lists of
        /// connected shaft and hub entities are refreshed, the dialog is updated, and any pending
        /// face selection is reopened.
        /// </summary>
        private void LoadInput()
        {
            IsSaved = false;
            Context.UpdateMaterials();

            // Part lists are updated before dialog.UpdateData, so the lists shown match the
            // current bindings.
            KeyJoint.UpdateEntityPartsConnectedAsHub(KeyJoint, Context.Document);
            KeyJoint.UpdateEntityPartsConnectedAsShaft(KeyJoint, Context.Document);

            dialog.UpdateData(this);

            // Comes after the dialog update, which can change which control is focused.
            ActivateObjectSelect();
        }

        /// <summary>
        /// Same load, save, recalculate, load order as the constructor, for callers that need the
        /// dialog rebuilt from scratch.
        /// </summary>
        public void ReloadDialog()
        {
            LoadInput();
            SaveInput();
            Recalculate();
            LoadInput();
        }

        /// <summary>
        /// When the command is waiting for a shaft or hub end or cylinder face, restarts user
        /// insertion on the matching select control unless that control already has focus. Events
        /// from the control are suppressed while insertion starts.
        /// </summary>
        private void ActivateObjectSelect()
        {
            if (_command == null)
                return;

            ObjectSelectControl control = null;

            switch (_command.State)
            {
                case BaseKeyJointCommand.InputState.ShaftEnd:
                    control = dialog.ConnectionDialog.NativeShaftFrame.EndSelect;
                    break;
                case BaseKeyJointCommand.InputState.ShaftCylinder:
                    control = dialog.ConnectionDialog.NativeShaftFrame.CylinderSelect;
                    break;
                case BaseKeyJointCommand.InputState.HubEnd:
                    control = dialog.ConnectionDialog.NativeHubFrame.EndSelect;
                    break;
                case BaseKeyJointCommand.InputState.HubCylinder:
                    control = dialog.ConnectionDialog.NativeHubFrame.CylinderSelect;
                    break;
            }

            // Other input states match no control and leave selection as it is.
            if (control != null && !control.IsFocused)
            {
                using (control.SuppressEvents())
                {
                    control.BeginUserInsert();
                }
            }
        }

        /// <summary>
        /// Saves the dialog into Input, then recomputes the operating characteristics and the
        /// dynamic factor from the saved values; these two steps depend on what the dialog just
        /// wrote.
        /// </summary>
        private void SaveInput()
        {
            IsSaved = true;
            Context.UpdateMaterials();
            dialog.UpdateData(this);

            // Derived values are set after the dialog is read, so they use the new input.
            Input.OperatingCharacteristics.SetOperatingCharacteristics();
            Input.Strength.SetDynamicFactor();
        }

        /// <summary>
        /// A shaft operation is suitable as shaft when it has outer steps and as hub when it has
        /// internal steps; a wheel operation is suitable only as hub and only when it has at least
        /// one hub. Null and other operation types are not suitable.
        /// </summary>
        private bool IsMasterOperationSuitable(ExternalOperation operation, int entityIndex)
        {
            if (operation == null)
                return false;

            if (operation.ConstObject is ShaftOperation shaftOperation)
            {
                if (entityIndex == (int)JointPart.Shaft && shaftOperation.Input.Geometry.OuterShaftSteps.List.Count > 0)
                    return true;
                else if (entityIndex == (int)JointPart.Hub && shaftOperation.Input.Geometry.InternalShaftSteps.List.Count > 0)
                    return true;
            }

            // A wheel operation can never carry the shaft side.
            if (operation.ConstObject is WheelOperation wheelOperation)
            {
                if (entityIndex == (int)JointPart.Shaft)
                    return false;
                else if (entityIndex == (int)JointPart.Hub && wheelOperation.Input.Hub.Count > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first bore step with no connected proxy object, or -1 when all of them are
        /// taken. The free bore step (id 0) takes no joint.
        /// </summary>
        public int FindFirstAvailableInnerStep(ShaftOperation shaft)
        {
            for (int i = 0; i < shaft.Input.Geometry.InternalShaftSteps.List.Count; i++)
            {
                if (shaft.Input.Geometry.InternalShaftSteps.List.ElementAt(i).Id != 0 && shaft.Input.Geometry.InternalShaftSteps.List.ElementAt(i).Modification.ConnectedProxyObjectId == 0)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Handles a pick in the model while a face or plugin entity is being selected. Depending
        /// on the command state, a picked object belonging to a wheel or shaft operation binds that
        /// operation as hub or shaft; a picked face is stored as end, cylinder or cone reference,
        /// which sets shaft or hub lengths, diameters, surface types and cone data from the binding
        /// info. The command returns to the default state, and the handler recalculates, reloads
        /// and saves the dialog.
        /// </summary>
        internal void OnObjectSelected(ModelObject selectedObject)
        {
            // Picks arriving while another update is running are ignored.
            if (_command == null || Context == null || _blockUpdates || selectedObject == null)
                return;

            ExternalOperation masterOperation = selectedObject as ExternalOperation;
            JointPart entityNumber = JointPart.Shaft;

            // Hub states bind the hub; every other state, including the default, binds the shaft.
            if (_command.State == BaseKeyJointCommand.InputState.HubEnd
                || _command.State == BaseKeyJointCommand.InputState.HubCylinder
                || _command.State == BaseKeyJointCommand.InputState.HubParentInfo)
            {
                entityNumber = JointPart.Hub;
            }

            try
            {
                _blockUpdates = true;

                bool isClickReadyForShaftPluginEntity = false;
                // These flags remember that the pick came from an end or cylinder state, so a
                // bound plugin operation can move the command to the plugin entity state below.
                if (_command.State != BaseKeyJointCommand.InputState.Default
                    && (_command.State == BaseKeyJointCommand.InputState.ShaftEnd
                        || _command.State == BaseKeyJointCommand.InputState.ShaftCylinder))
                {
                    isClickReadyForShaftPluginEntity = true;
                }

                bool isClickReadyForHubPluginEntity = false;
                if (_command.State != BaseKeyJointCommand.InputState.Default
                    && (_command.State == BaseKeyJointCommand.InputState.HubEnd
                        || _command.State == BaseKeyJointCommand.InputState.HubCylinder))
                {
                    isClickReadyForHubPluginEntity = true;
                }

                // A picked face reference is replaced by a fresh reference to the same topology;
                // when none can be created, the original object is kept.
                if (selectedObject is TopolReference topolRef)
                {
                    selectedObject = topolRef.Topol?.CreateReference() ?? selectedObject;
                }

                // Only end and cylinder states give a proxy type; other states skip plugin binding
                // and go straight to face handling.
                int type = FindRequestedProxyId(_command.State);

                if (type == HubOperationProxyId)
                {
                    // When the pick is not itself an external operation, the parent operation that
                    // owns the picked object is searched for, if the command allows it.
                    if (_command.CheckExternalOperationSelector() && masterOperation == null)
                        masterOperation = GearingAndJointHelper.FindParentExternalOperation(selectedObject, Context.Document, (int)entityNumber);

                    if (masterOperation != null && IsMasterOperationSuitable(masterOperation, (int)entityNumber))
                    {
                        // Index of the first free wheel hub or internal shaft step, which becomes
                        // the preselected part.
                        int selectedIndex = 0;

                        if (masterOperation.ConstObject is WheelOperation wheelOperation)
                        {
                            selectedIndex = wheelOperation.Input.FindFirstAvailableHub();
                        }
                        else if (masterOperation.ConstObject is ShaftOperation shaft)
                        {
                            selectedIndex = FindFirstAvailableInnerStep(shaft);
                        }

                        // A shaft operation used as hub gets the internal step location tag; a
                        // wheel gets the hub tag further down.
                        if (masterOperation.TypeID == ShaftOperationProxyId)
                        {
                            (masterOperation.ConstObject as ShaftOperation).UpdateReferences(Context.Document);
                            KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.LocationTag = MachineryLocationTagValues.InternalShaftStep;
                        }

                        // The connected hub entity is set before SetData, so the creation info
                        // reads the new operation.
                        ConnectedPluginEntity ConnectedEntity = KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity;
                        ConnectedEntity.IndexInList = selectedIndex;
                        ConnectedEntity.Id = (ulong)masterOperation.ObjectId;
                        ConnectedEntity.Name = masterOperation.Name;
                        ConnectedEntity.SelectedIndex = selectedIndex;

                        // The hub parent is linked to this joint's own id and marked as created on
                        // the plugin detail.
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.SetData(masterOperation, (int)entityNumber);
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.OnPluginDetail;

                        //Setting data from Hub Wheel Operation
                        if (masterOperation.ConstObject is WheelOperation wheelOperationCO)
                        {
                            KeyJoint.SetWheelData(wheelOperationCO, Context.Document);

                            setWheelHubData(selectedIndex, 0);

                            KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.LocationTag = MachineryLocationTagValues.Hub;
                        }

                        //Setting data from Hub Shaft Operation
                        if (masterOperation.ConstObject is ShaftOperation shaftOperation)
                        {
                            shaftOperation.UpdateReferences(Context.Document);

                            KeyJoint.SetShaftData(shaftOperation, KeyJoint, StepLocation.Internal, Context.Document);
                        }

                        KeyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
                        KeyJoint.Input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.OnPluginDetail;

                        // The key's leading entity is updated with the index chosen above.
                        KeyJoint.SetLeadingEntityDataToKey(KeyJoint, masterOperation, KeyJoint.GetKeyLeadingEntity(), Context.Document, selectedIndex);
                    }
                }
                else if (type == ShaftOperationProxyId)
                {
                    if (_command.CheckExternalOperationSelector() && masterOperation == null)
                        masterOperation = GearingAndJointHelper.FindParentExternalOperation(selectedObject, Context.Document, (int)entityNumber);

                    // A wheel cannot carry the shaft; the pick is dropped and the command returns
                    // to its default state without recalculating.
                    if (masterOperation?.ConstObject is WheelOperation)
                    {
                        selectedObject = null;
                        _command.State = BaseKeyJointCommand.InputState.Default;
                        return;
                    }

                    if (masterOperation != null && IsMasterOperationSuitable(masterOperation, (int)entityNumber))
                    {
                        ConnectedPluginEntity connectedPluginEntity = KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity;
                        // A shaft binding always starts at the first outer step.
                        connectedPluginEntity.IndexInList = 0;
                        connectedPluginEntity.Id = (ulong)masterOperation.ObjectId;
                        connectedPluginEntity.Name = masterOperation.Name;
                        connectedPluginEntity.SelectedIndex = 0;

                        //Setting data from Shaft Shaft Operation
                        if (masterOperation.ConstObject is ShaftOperation shaftOperation)
                        {
                            shaftOperation.UpdateReferences(Context.Document);
                            KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.LocationTag = MachineryLocationTagValues.OuterShaftStep;

                            // Shaft data are taken from the operation only when the helper accepts
                            // the click as a parent binding.
                            if (GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(KeyJoint.Input, masterOperation, 0, false))
                            {
                                KeyJoint.SetShaftData(shaftOperation, KeyJoint, StepLocation.External, Context.Document);
                            }

                            // The shaft length comes from the first outer step, matching the index
                            // chosen above.
                            KeyJoint.Input.CommonParameters.ShaftLength.Set(shaftOperation.Input.Geometry.OuterShaftSteps.List.ElementAt(0).Body.Length);
                        }
                        
                        KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.OnPluginDetail;
                        KeyJoint.Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
                    }

                    // Runs even when no suitable operation was found, in which case
                    // masterOperation can be null.
                    KeyJoint.SetLeadingEntityDataToKey(KeyJoint, masterOperation, KeyJoint.GetKeyLeadingEntity(), Context.Document, 0);
                }
                // After a plugin operation is bound from an end or cylinder state, the command
                // moves to the matching plugin entity state so the picked face is handled there.
                if (masterOperation != null && isClickReadyForShaftPluginEntity)
                {
                    _command.State = BaseKeyJointCommand.InputState.ShaftPluginEntity;
                }

                if (masterOperation != null && isClickReadyForHubPluginEntity)
                {
                    _command.State = BaseKeyJointCommand.InputState.HubPluginEntity;
                }

                // Face handling needs a topology reference; any other object ends the pick after a
                // reload.
                if (_command.State != BaseKeyJointCommand.InputState.Default)
                {
                    if (!(selectedObject is TopolReference topol))
                    {
                        _command.State = BaseKeyJointCommand.InputState.Default;
                        Recalculate();
                        LoadInput();

                        IsSaved = true;
                        dialog.UpdateData(this);
                        return;
                    }

                    switch (_command.State)
                    {
                        // These states take no face here; the pick only leads to the common reset
                        // below.
                        case BaseKeyJointCommand.InputState.ShaftParentInfo:
                        case BaseKeyJointCommand.InputState.HubParentInfo:
                        case BaseKeyJointCommand.InputState.ZeroAngleLCS:
                            break;

                        // Shaft end face: it is stored first, then, if no side face is known, the
                        // surface next to it decides between a cylinder and a cone. Taper,
                        // tangential and cylindrical keys always look for a cylinder.
                        case BaseKeyJointCommand.InputState.ShaftEnd:
                            {
                                Context.ShaftTopolRefs.End = topol;

                                if (Context.ShaftTopolRefs.Cylinder == null && Context.ShaftTopolRefs.Cone == null)
                                {
                                    // The nearest surface type is read on the outer side of the
                                    // end face, as a shaft is outside the hub.
                                    TypeOfConnectedSurface outerSurfaceType = NearestSurfaceType(topol, true);
                                    // Cone search runs only for parallel and woodruff keys whose
                                    // end face borders a non-cylindrical surface.
                                    if (outerSurfaceType == TypeOfConnectedSurface.Cylinder || KeyJoint.Input.CommonParameters.KeyType == KeyType.Taper || KeyJoint.Input.CommonParameters.KeyType == KeyType.Tangential || KeyJoint.Input.CommonParameters.KeyType == KeyType.Cylindrical)
                                    {
                                        Context.ShaftTopolRefs.Cylinder = FindCylFaceBySideFace(topol, true);
                                        if (Context.ShaftTopolRefs.Cylinder != null)
                                        {
                                            Context.ShaftTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cylinder;
                                            Input.SetTypeOfConnectedShaftSurface(TypeOfConnectedSurface.Cylinder);
                                            Input.CommonParameters.ShaftLength.Set(Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                        }
                                    }
                                    else
                                    {
                                        Context.ShaftTopolRefs.Cone = FindConeFaceBySideFace(topol, true);

                                        if (Context.ShaftTopolRefs.Cone != null)
                                        {
                                            Context.ShaftTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cone;
                                            Input.SetTypeOfConnectedShaftSurface(TypeOfConnectedSurface.Cone);
                                            Input.CommonParameters.ShaftLength.Set(Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                            Input.CommonParameters.ConeAngle = FindConeFaceAngle(topol, true);
                                            Input.SetShaftSurfaceParameters(HubBoreType.Cone, Context.BindingInfo.ShaftLocal.ConeDiameter1, Context.BindingInfo.ShaftLocal.ConeDiameter2, Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                            // ConeSide is Left when the first cone diameter is the
                                            // smaller one: diameters 30 and 40 give Left, 40 and
                                            // 30 give Right.
                                            ConeParameters coneShaftParameters = new ConeParameters
                                            {
                                                ConeSide = Context.BindingInfo.ShaftLocal.ConeDiameter1 < Context.BindingInfo.ShaftLocal.ConeDiameter2 ? ConeSide.Left : ConeSide.Right,
                                                ShaftSlopeAngle = new DoubleUnitParameter(0, StandardUnits.Angle.Deg),
                                                CustomShaftLeftDiameter = new DoubleUnitParameter(Context.BindingInfo.ShaftLocal.ConeDiameter1, StandardUnits.Length.Millimeter),
                                                CustomShaftRightDiameter = new DoubleUnitParameter(Context.BindingInfo.ShaftLocal.ConeDiameter2, StandardUnits.Length.Millimeter),
                                                CustomShaftLength = new DoubleUnitParameter(Input.CommonParameters.ShaftLength, StandardUnits.Length.Millimeter)
                                            };
                                            Input.SetConeParameters(coneShaftParameters, (int)JointPart.Shaft);
                                        }
                                    }
                                }
                                // Whenever a side face is known, the shaft length is refreshed
                                // from the end-to-end distance of the binding info.
                                if (Context.ShaftTopolRefs.Cone != null || Context.ShaftTopolRefs.Cylinder != null)
                                {
                                    Input.CommonParameters.ShaftLength.Set(Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                }

                                // Without a plugin operation, the native shaft mode depends on
                                // which faces are now known; with one, the shaft stays on the
                                // plugin detail.
                                if (masterOperation == null)
                                {
                                    CheckTopolOnShaft(Context);
                                }
                                else
                                {
                                    Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
                                }
                                // Native LCS data, diameter and surface type are read from the
                                // binding info after the references have been set.
                                Input.CommonParameters.ShaftNativeFragmentLCSParams.GetNativeEntityData(Context.BindingInfo, KeywayEntity.Shaft);
                                Input.SetShaftDiameter(Context.BindingInfo.ShaftLocal.CylinderDiameter);
                                Input.SetTypeOfConnectedShaftSurface(Context.ShaftTopolRefs.ConnectedSurface);
                                break;
                            }

                        // Shaft cylinder pick: the picked face itself becomes the cylinder or cone
                        // reference, chosen by its surface type, unless a side face is already
                        // known.
                        case BaseKeyJointCommand.InputState.ShaftCylinder:
                            {
                                if (Context.ShaftTopolRefs.Cylinder == null && Context.ShaftTopolRefs.Cone == null)
                                {
                                    // Taper, tangential and cylindrical keys accept any picked
                                    // face as the cylinder; other keys need a cylinder surface, or
                                    // else a cone surface for the cone branch.
                                    if ((selectedObject as TopolReference)?.Topol is ModelFace face && face.Surface is CylinderSurface
                                        || (KeyJoint.Input.CommonParameters.KeyType == KeyType.Taper || KeyJoint.Input.CommonParameters.KeyType == KeyType.Tangential || KeyJoint.Input.CommonParameters.KeyType == KeyType.Cylindrical))
                                    {
                                        Context.ShaftTopolRefs.Cylinder = topol;
                                        if (Context.ShaftTopolRefs.Cylinder != null)
                                        {
                                            Context.ShaftTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cylinder;
                                            Input.SetTypeOfConnectedShaftSurface(TypeOfConnectedSurface.Cylinder);
                                            Input.CommonParameters.ShaftLength.Set(Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                        }
                                    }
                                    else if ((selectedObject as TopolReference)?.Topol is ModelFace coneFace && coneFace.Surface is ConeSurface)
                                    {
                                        Context.ShaftTopolRefs.Cone = topol;
                                        if (Context.ShaftTopolRefs.Cone != null)
                                        {
                                            Context.ShaftTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cone;
                                            Input.SetTypeOfConnectedShaftSurface(TypeOfConnectedSurface.Cone);
                                            Input.CommonParameters.ShaftLength.Set(Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                            Input.SetShaftSurfaceParameters(HubBoreType.Cone, Context.BindingInfo.ShaftLocal.ConeDiameter1, Context.BindingInfo.ShaftLocal.ConeDiameter2, Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                            ConeParameters coneShaftParameters = new ConeParameters
                                            {
                                                ConeSide = Context.BindingInfo.ShaftLocal.ConeDiameter1 < Context.BindingInfo.ShaftLocal.ConeDiameter2 ? ConeSide.Left : ConeSide.Right,
                                                ShaftSlopeAngle = new DoubleUnitParameter(0, StandardUnits.Angle.Deg),
                                                CustomShaftLeftDiameter = new DoubleUnitParameter(Context.BindingInfo.ShaftLocal.ConeDiameter1, StandardUnits.Length.Millimeter),
                                                CustomShaftRightDiameter = new DoubleUnitParameter(Context.BindingInfo.ShaftLocal.ConeDiameter2, StandardUnits.Length.Millimeter),
                                                CustomShaftLength = new DoubleUnitParameter(Input.CommonParameters.ShaftLength, StandardUnits.Length.Millimeter)
                                            };
                                            Input.SetConeParameters(coneShaftParameters, (int)JointPart.Shaft);
                                        }
                                    }
                                }

                                // With an end face already known, the shaft length is taken from
                                // the end-to-end distance.
                                if (Context.ShaftTopolRefs.End != null)
                                {
                                    Input.CommonParameters.ShaftLength.Set(Context.BindingInfo.ShaftLocal.EndToEndDistance);
                                }

                                if (masterOperation == null)
                                {
                                    CheckTopolOnShaft(Context);
                                }
                                else
                                {
                                    Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
                                }

                                Input.CommonParameters.ShaftNativeFragmentLCSParams.GetNativeEntityData(Context.BindingInfo, KeywayEntity.Shaft);
                                Input.SetShaftDiameter(Context.BindingInfo.ShaftLocal.CylinderDiameter);
                                Input.SetTypeOfConnectedShaftSurface(Context.ShaftTopolRefs.ConnectedSurface);
                                break;
                            }

                        // Hub end face: it is stored, and it is checked for a neighbouring inner
                        // cylinder before any automatic search.
                        case BaseKeyJointCommand.InputState.HubEnd:
                            {
                                Context.HubTopolRefs.End = topol;
                                // HasInnerDiameter walks the faces around the end face, so a hub
                                // with no bore does not look for a bore face.
                                Input.CommonParameters.HasInnerHubDiameter = HasInnerDiameter(topol);

                                // Automatic search runs only when no bore face is known, the end
                                // face borders an inner cylinder, and automatic cylinder and cone
                                // search is switched on.
                                if (Context.HubTopolRefs.Cylinder == null
                                    && Context.HubTopolRefs.Cone == null
                                    && Input.CommonParameters.HasInnerHubDiameter
                                    && Input.CommonParameters.AutoCylinderConeSearch)
                                {
                                    TypeOfConnectedSurface innerSurfaceType = NearestSurfaceType(topol, false);

                                    if (innerSurfaceType == TypeOfConnectedSurface.Cylinder || KeyJoint.Input.CommonParameters.KeyType == KeyType.Taper || KeyJoint.Input.CommonParameters.KeyType == KeyType.Tangential || KeyJoint.Input.CommonParameters.KeyType == KeyType.Cylindrical)
                                    {
                                        Context.HubTopolRefs.Cylinder = FindCylFaceBySideFace(topol, false);
                                        if (Context.HubTopolRefs.Cylinder != null)
                                        {
                                            Context.HubTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cylinder;
                                            Input.SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cylinder);
                                            Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                        }
                                    }
                                    else
                                    {
                                        Context.HubTopolRefs.Cone = FindConeFaceBySideFace(topol, false);

                                        if (Context.HubTopolRefs.Cone != null)
                                        {
                                            Context.HubTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cone;
                                            Input.SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cone);
                                            Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                            Input.CommonParameters.ConeAngle = FindConeFaceAngle(topol, false);
                                            Input.SetHubSurfaceParameters(HubBoreType.Cone, Context.BindingInfo.HubLocal.ConeDiameter1, Context.BindingInfo.HubLocal.ConeDiameter2, Context.BindingInfo.HubLocal.EndToEndDistance);
                                            ConeParameters coneShaftParameters = new ConeParameters
                                            {
                                                ConeSide = Context.BindingInfo.HubLocal.ConeDiameter1 < Context.BindingInfo.HubLocal.ConeDiameter2 ? ConeSide.Left : ConeSide.Right,
                                                ShaftSlopeAngle = new DoubleUnitParameter(0, StandardUnits.Angle.Deg),
                                                CustomShaftLeftDiameter = new DoubleUnitParameter(Context.BindingInfo.HubLocal.ConeDiameter1, StandardUnits.Length.Millimeter),
                                                CustomShaftRightDiameter = new DoubleUnitParameter(Context.BindingInfo.HubLocal.ConeDiameter2, StandardUnits.Length.Millimeter),
                                                CustomShaftLength = new DoubleUnitParameter(Input.CommonParameters.HubLength, StandardUnits.Length.Millimeter)
                                            };
                                            Input.SetConeParameters(coneShaftParameters, (int)JointPart.Hub);
                                        }
                                    }
                                }

                                // Both the working and the automatic hub length follow the bore
                                // length whenever a bore face is known.
                                if (Context.HubTopolRefs.Cone != null || Context.HubTopolRefs.Cylinder != null)
                                {
                                    Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                    Input.CommonParameters.AutoHubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                }

                                if (masterOperation == null)
                                {
                                    CheckTopolOnHub(Context);
                                }
                                else
                                {
                                    Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                                }

                                Input.CommonParameters.HubNativeFragmentLCSParams.GetNativeEntityData(Context.BindingInfo, KeywayEntity.Hub);

                                // Diameter and surface type are taken from the hub only under the
                                // same conditions as the automatic search.
                                if (Input.CommonParameters.HasInnerHubDiameter && Input.CommonParameters.AutoCylinderConeSearch)
                                {
                                    Input.SetShaftDiameter(Context.BindingInfo.HubLocal.CylinderDiameter);
                                    Input.SetTypeOfConnectedHubSurface(Context.HubTopolRefs.ConnectedSurface);
                                }

                                break;
                            }

                        // Hub cylinder pick: the picked face becomes the hub's cylinder or cone
                        // reference, following the same rules as the shaft cylinder pick.
                        case BaseKeyJointCommand.InputState.HubCylinder:
                            {
                                if (Context.HubTopolRefs.Cylinder == null && Context.HubTopolRefs.Cone == null)
                                {
                                    if ((selectedObject as TopolReference)?.Topol is ModelFace face && face.Surface is CylinderSurface
                                        || (KeyJoint.Input.CommonParameters.KeyType == KeyType.Taper || KeyJoint.Input.CommonParameters.KeyType == KeyType.Tangential || KeyJoint.Input.CommonParameters.KeyType == KeyType.Cylindrical))
                                    {
                                        Context.HubTopolRefs.Cylinder = topol;
                                        if (Context.HubTopolRefs.Cylinder != null)
                                        {
                                            Context.HubTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cylinder;
                                            Input.SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cylinder);
                                            Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                            Input.CommonParameters.AutoHubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                        }
                                    }
                                    else if ((selectedObject as TopolReference)?.Topol is ModelFace coneFace && coneFace.Surface is ConeSurface)
                                    {
                                        Context.HubTopolRefs.Cone = topol;
                                        if (Context.HubTopolRefs.Cone != null)
                                        {
                                            Context.HubTopolRefs.ConnectedSurface = TypeOfConnectedSurface.Cone;
                                            Input.SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cone);
                                            Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                            Input.CommonParameters.AutoHubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                            Input.CommonParameters.ConeAngle = FindConeFaceAngle(topol, true);
                                            Input.SetHubSurfaceParameters(HubBoreType.Cone, Context.BindingInfo.HubLocal.ConeDiameter1, Context.BindingInfo.HubLocal.ConeDiameter2, Context.BindingInfo.HubLocal.EndToEndDistance);
                                            ConeParameters coneShaftParameters = new ConeParameters
                                            {
                                                ConeSide = Context.BindingInfo.HubLocal.ConeDiameter1 < Context.BindingInfo.HubLocal.ConeDiameter2 ? ConeSide.Left : ConeSide.Right,
                                                ShaftSlopeAngle = new DoubleUnitParameter(0, StandardUnits.Angle.Deg),
                                                CustomShaftLeftDiameter = new DoubleUnitParameter(Context.BindingInfo.HubLocal.ConeDiameter1, StandardUnits.Length.Millimeter),
                                                CustomShaftRightDiameter = new DoubleUnitParameter(Context.BindingInfo.HubLocal.ConeDiameter2, StandardUnits.Length.Millimeter),
                                                CustomShaftLength = new DoubleUnitParameter(Input.CommonParameters.HubLength, StandardUnits.Length.Millimeter)
                                            };
                                            Input.SetConeParameters(coneShaftParameters, (int)JointPart.Hub);
                                        }
                                    }
                                }

                                if (Context.HubTopolRefs.End != null)
                                {
                                    Input.CommonParameters.HubLength.Value = Context.BindingInfo.HubLocal.EndToEndDistance;
                                }

                                if (masterOperation == null)
                                {
                                    CheckTopolOnHub(Context);
                                }
                                else
                                {
                                    Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                                }

                                Input.CommonParameters.HubNativeFragmentLCSParams.GetNativeEntityData(Context.BindingInfo, KeywayEntity.Hub);
                                // The shaft diameter is taken from the hub bore only when the hub
                                // end face showed an inner diameter.
                                if (Input.CommonParameters.HasInnerHubDiameter)
                                {
                                    Input.SetShaftDiameter(Context.BindingInfo.HubLocal.CylinderDiameter);
                                }

                                Input.SetTypeOfConnectedHubSurface(Context.HubTopolRefs.ConnectedSurface);
                                break;
                            }
                        // Plugin shaft entity: the picked face is the end face; a cylinder is
                        // searched on its outer side, and when none is found the picked face
                        // itself counts as the cylinder.
                        case BaseKeyJointCommand.InputState.ShaftPluginEntity:
                            Context.ShaftTopolRefs.End = topol;

                            if (Context.ShaftTopolRefs.Cylinder == null)
                            {
                                Context.ShaftTopolRefs.Cylinder = FindCylFaceBySideFace(topol, true);
                            }
                            // A picked face with no cylinder beside it is the cylinder itself.
                            if (Context.ShaftTopolRefs.Cylinder == null)
                            {
                                Context.ShaftTopolRefs.Cylinder = topol;
                            }
                            CheckTopolOnShaft(Context);
                            break;
                        // Plugin hub entity: the picked face is the end face; a cylinder is
                        // searched first on the inner side, then on the outer side.
                        case BaseKeyJointCommand.InputState.HubPluginEntity:
                            Context.HubTopolRefs.End = topol;

                            if (Context.HubTopolRefs.Cylinder == null)
                            {
                                Context.HubTopolRefs.Cylinder = FindCylFaceBySideFace(topol, false);
                            }

                            // The outer search covers faces whose bore cylinder is not found from
                            // the inner side.
                            if (Context.HubTopolRefs.Cylinder == null)
                            {
                                Context.HubTopolRefs.Cylinder = FindCylFaceBySideFace(topol, true);
                            }
                            // A picked face with no cylinder beside it is the cylinder itself.
                            if (Context.HubTopolRefs.Cylinder == null)
                            {
                                Context.HubTopolRefs.Cylinder = topol;
                            }
                            CheckTopolOnHub(Context);
                            break;
                    }
                }

                // Each pick that reaches this point ends in the default state with a reload and a
                // closing save pass.
                _command.State = BaseKeyJointCommand.InputState.Default;
                Recalculate();
                LoadInput();

                IsSaved = true;
                dialog.UpdateData(this);
            }
            finally
            {
                _blockUpdates = false;
            }

            // Fills Input from the chosen wheel hub: its length and hub data, the hub location
            // tag, the keyway flags and the selected index. Without built geometry only the ids
            // are set; with built geometry, the old parent is queued for deletion and the creation
            // info refilled first.
            void setWheelHubData(int index, int stepIndex)
            {
                KeyCreationInfo creationInfo = KeyJoint.Input.CommonParameters.KeyCreationInfo;
                InputMenuCommonParameters commonParams = KeyJoint.Input.CommonParameters;

                if (!(masterOperation.ConstObject is WheelOperation hubWheelOperation))
                    return;

                string indexName = Input.CommonParameters.AvailableWheelInnerPartNames[index];
                KeyJoint.Input.SetHubLength(hubWheelOperation.Input.Hub.Lengths.Parameters[index]);
                KeyJoint.Input.SetHubData(hubWheelOperation, index, stepIndex);

                creationInfo.HubParent.LocationTag = MachineryLocationTagValues.Hub;
                KeyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
                KeyJoint.Input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.OnPluginDetail;

                commonParams.SelectedWheelPartIndex = index;
                commonParams.ConnectedHubPluginEntity.SelectedIndex = index;

                // The early return keeps the deletion steps below for joints whose hub geometry
                // already exists.
                if (!KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.IsGeometryBuild)
                {
                    KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId = GetWheelEntityIdByIndex(hubWheelOperation, index, WheelEntity.Hub);
                    commonParams.SelectedWheelPartId = GetWheelHubIdByIndexName(hubWheelOperation, indexName);
                    return;
                }

                // Deletion is marked before SetData overwrites the parent information with the new
                // wheel.
                GearingAndJointHelper.MarkAsToDeleteParent(KeyJoint.Input, (int)entityNumber, JointCreationOption.DeleteFromJointOrGearing);
                creationInfo.SetData(masterOperation, (int)entityNumber);
                if (entityNumber == JointPart.Shaft)
                {
                    creationInfo.ShaftParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                }
                else
                {
                    creationInfo.HubParent.JointProxyId = KeyJoint.Input.CommonParameters.SelfId;
                }

                KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId = GetWheelEntityIdByIndex(hubWheelOperation, index, WheelEntity.Hub);
                commonParams.SelectedWheelPartId = GetWheelHubIdByIndexName(hubWheelOperation, indexName);
            }
        }

        /// <summary>
        /// Searches the parents of a model object for an external operation of the requested proxy type
        /// </summary>
        /// <param name="modelObject"> Model object to check</param>
        /// <param name="requestedProxyId"> Requested proxy type id</param>
        /// <returns> Found external operation or null</returns>
        public ExternalOperation IsPartOfPluginEntity(ModelObject modelObject, int requestedProxyId)
        {
            // Walks up the parents of a model object, depth first. For each parent, it looks for
            // an external operation listing that parent fragment among its own parents and returns
            // it when its type matches the requested proxy id; otherwise it continues with that
            // parent's parents. Returns null when no match is found.
            ExternalOperation masterOperation = null;

            foreach (ParentObject parent in modelObject.Parents)
            {
                // Parents that are not fragments give null here, and the walk goes on with their
                // own parents.
                ExternalOperation foundOperation = FindDescendantExternalOperation(parent.Object as Fragment3D, Context.Document);

                if (foundOperation != null && foundOperation.TypeID == requestedProxyId)
                {
                    return foundOperation;
                }

                // The first match found in a branch ends the whole search.
                masterOperation = IsPartOfPluginEntity(parent.Object, requestedProxyId);

                if (masterOperation != null)
                {
                    return masterOperation;
                }
            }

            return masterOperation;
        }

        /// <summary>
        /// Check if is third object which is also connected to click body Shaft operation
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="document"></param>
        /// <returns></returns>
        public ExternalOperation FindDescendantExternalOperation(Fragment3D parent, Document document)
        {
            // Scans every external operation of the document and returns the first one whose
            // parents include the fragment, compared by object id; null when none does or when no
            // fragment is given.
            if (parent == null)
                return null;

            foreach (ExternalOperation operation in Document3D.GetExternalOperations(document))
            {
                foreach (ParentObject parentObject in operation.Parents)
                {
                    if (parentObject.Object.ObjectId == parent.ObjectId)
                    {
                        return operation;
                    }
                }
            }

            return null;
        }

        internal void UpdateSelection()
        {
            Context?.UpdateSelection();
        }

        /// <summary>
        /// Correct means the diagnostics handler holds no blocking warning.
        /// </summary>
        internal bool IsCorrect()
        {
            return !_diagnosticsHandler.HasBlockingWarnings;
        }

        /// <summary>
        /// Clears the diagnostics this handler added to the document.
        /// </summary>
        internal void Cleanup()
        {
            _diagnosticsHandler.ClearMessages();
        }

        /// <summary>
        /// Null when the reference is not a face or when no cylinder face is found next to it on
        /// the requested side.
        /// </summary>
        private TopolReference FindCylFaceBySideFace(TopolReference topolRef, bool outer)
        {
            if (!(topolRef?.Topol is ModelFace face))
                return null;

            return ShaftBody.FindCylFaceBySideFace(face, outer)?.CreateReference();
        }

        /// <summary>
        /// A reference that is not a face reports a cylinder.
        /// </summary>
        private TypeOfConnectedSurface NearestSurfaceType(TopolReference topolRef, bool outer)
        {
            if (!(topolRef?.Topol is ModelFace face))
                return TypeOfConnectedSurface.Cylinder;

            return ShaftBody.FindNearestSurfaceType(face, outer);
        }

        /// <summary>
        /// Returns the first face on the edge other than the given one, or null when the edge has
        /// no other face.
        /// </summary>
        private static ModelFace GetAnotherFace(ModelEdge edge, ModelFace face)
        {
            return edge.Faces.OfType<ModelFace>().FirstOrDefault(it => it != face);
        }

        /// <summary>
        /// Searches breadth first from the end face across shared edges, and returns true at the
        /// first neighbouring face that is a cylinder, not a cone, and faces its axis, i.e. a bore.
        /// Faces are tracked by their Identify string, so each face is expanded once; faces without
        /// an identity are skipped. False when the whole connected region holds no such cylinder.
        /// </summary>
        private bool HasInnerDiameter(TopolReference endFace)
        {
            if (!(endFace?.Topol is ModelFace face))
                return false;

            HashSet<string> visited = new HashSet<string>();
            Queue<ModelFace> queue = new Queue<ModelFace>();
            queue.Enqueue(face);

            while (queue.Count > 0)
            {
                ModelFace current = queue.Dequeue();
                string currentIdentify = current.Identify;

                // A face can be queued twice before it is visited; this check keeps it from being
                // expanded again.
                if (string.IsNullOrEmpty(currentIdentify) || visited.Contains(currentIdentify))
                    continue;

                visited.Add(currentIdentify);

                foreach (ModelEdge modelEdge in current.Edges.OfType<ModelEdge>())
                {
                    ModelFace anotherFace = GetAnotherFace(modelEdge, current);
                    if (anotherFace == null
                        || string.IsNullOrEmpty(anotherFace.Identify)
                        || visited.Contains(anotherFace.Identify))
                        continue;

                    // The cylinder check runs on each neighbour before it is queued, so the search
                    // stops at the first inner cylinder it reaches.
                    if (!(anotherFace.Surface is ConeSurface)
                        && anotherFace.Surface is CylinderSurface
                        && IsCylinderSurfaceInner(anotherFace))
                        return true;

                    queue.Enqueue(anotherFace);
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether a cylindrical face is a bore: a point at the middle of its UV box is
        /// projected onto the axis, and the face is inner when its outward normal points from that
        /// point toward the axis. Any failed evaluation counts as not inner.
        /// </summary>
        private bool IsCylinderSurfaceInner(ModelFace cylinderFace)
        {
            if (!(cylinderFace?.Surface is CylinderSurface cylinderSurface))
                return false;

            BaseUVBox uvBox = cylinderFace.UVBox;

            // The middle of the parameter box is used as a sample point on the face.
            UV midUV = new UV
            {
                U = 0.5 * (uvBox.LowU + uvBox.HighU),
                V = 0.5 * (uvBox.LowV + uvBox.HighV)
            };

            Point3D pointOnSurface = cylinderSurface.Eval(midUV);
            if (pointOnSurface == null)
                return false;

            Point3D pointOnAxis = cylinderSurface.Axis.PointProjection(pointOnSurface);
            if (pointOnAxis == null)
                return false;

            Direction surfaceNormal = cylinderSurface.Normal(midUV);
            if (surfaceNormal == null)
                return false;

            // The surface normal is reversed when the face sense is false, so it points away from
            // the material.
            if (!cylinderFace.Sense)
                surfaceNormal = surfaceNormal * -1;

            BaseVector vectorSurfaceToAxis = pointOnAxis - pointOnSurface;

            // For a bore of radius 10 around the origin, the point (10, 0) projects to (0, 0), the
            // vector to the axis is (-10, 0) and the normal is (-1, 0), giving a dot product of
            // 10, so inner. An outer shaft face has normal (1, 0) and gives -10.
            return vectorSurfaceToAxis * surfaceNormal > 0;
        }

        private TopolReference FindConeFaceBySideFace(TopolReference topolRef, bool outer)
        {
            if (!(topolRef?.Topol is ModelFace face))
                return null;

            return ShaftBody.FindConeFaceBySideFace(face, outer)?.CreateReference();
        }

        /// <summary>
        /// Returns the semi-angle of the cone face next to the given face, or 0 when the reference
        /// is not a face.
        /// </summary>
        private double FindConeFaceAngle(TopolReference topolRef, bool outer)
        {
            if (!(topolRef?.Topol is ModelFace face))
                return 0;
            var modelConeFace = ShaftBody.FindConeFaceBySideFace(face, outer).Geometry.Surface as ModelConeSurface;
            return (modelConeFace.SemiAngle);
        }

        /// <summary>
        /// Disables parent steps that cannot be chosen. Hub steps whose id equals the selected id
        /// of the hub parent queued for deletion are disabled for every key type. For keys other
        /// than parallel and woodruff, cone outer shaft steps, cone internal shaft steps and wheel
        /// hubs with a cone bore are disabled as well.
        /// </summary>
        public void ReviseAvailability()
        {
            if (Input.CommonParameters.KeyCreationInfo.HubParentToDelete != null)
            {
                // A hub step still recorded for deletion cannot be selected again.
                for (int i = 0; i < Input.CommonParameters.KeyCreationInfo.HubParent.Steps.Count; i++)
                {
                    if (Input.CommonParameters.KeyCreationInfo.HubParentToDelete.SelectedId == Input.CommonParameters.KeyCreationInfo.HubParent.Steps[i].Id)
                    {
                        Input.CommonParameters.KeyCreationInfo.HubParent.Steps[i].IsEnabled = false;
                    }
                }
            }

            // Parallel and woodruff keys can sit on cones, so they keep every cone step available.
            if (Input.CommonParameters.KeyType == KeyType.Parallel || Input.CommonParameters.KeyType == KeyType.Woodruff)
            {
                return;
            }

            if (Input.CommonParameters.KeyCreationInfo.ShaftParent != null)
            {
                ExternalOperation operation = Context.Document.GetObjectById(Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId) as ExternalOperation;
                if (operation != null)
                {
                    if (operation.ConstObject is ShaftOperation shaft)
                    {
                        // Step i of the operation is matched to Steps[i] of the parent
                        // information, so both lists must have the same order and length.
                        for (int i = 0; i < shaft.Input.Geometry.OuterShaftSteps.List.Count; i++)
                        {
                            if (shaft.Input.Geometry.OuterShaftSteps.List[i].Body.Type == ShaftStepTypes.Cone)
                            {
                                Input.CommonParameters.KeyCreationInfo.ShaftParent.Steps[i].IsEnabled = false;
                            }
                        }
                    }
                }
            }

            if (Input.CommonParameters.KeyCreationInfo.HubParent != null)
            {
                ExternalOperation operation = Context.Document.GetObjectById(Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId) as ExternalOperation;

                if (operation != null)
                {
                    if (operation.ConstObject is ShaftOperation shaft)
                    {
                        for (int i = 0; i < shaft.Input.Geometry.InternalShaftSteps.List.Count; i++)
                        {
                            if (shaft.Input.Geometry.InternalShaftSteps.List[i].Body.Type == ShaftStepTypes.Cone)
                            {
                                Input.CommonParameters.KeyCreationInfo.HubParent.Steps[i].IsEnabled = false;
                            }
                        }
                    }

                    if (operation.ConstObject is WheelOperation wheel)
                    {
                        int index = 0;
                        // The bore type is read with a fixed second index of 0 for each hub.
                        for (int i = 0; i < wheel.Input.Hub.Count; i++)
                        {
                            if (wheel.Input.Hub.HubBoreTypes.Get(i, index) == HubBoreType.Cone)
                            {
                                Input.CommonParameters.KeyCreationInfo.HubParent.Steps[i].IsEnabled = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For keys other than parallel and woodruff, clears the selected step of the shaft (entity
        /// 0) or hub (entity 1) parent and lets the parent choose its first available step. Other
        /// entity numbers and the parallel and woodruff keys change nothing.
        /// </summary>
        public void ReviseFirstSelectedStepId(int entityNumber)
        {
            if (Input.CommonParameters.KeyType == KeyType.Parallel || Input.CommonParameters.KeyType == KeyType.Woodruff)
            {
                return;
            }

            if (Input.CommonParameters.KeyCreationInfo.ShaftParent != null && entityNumber == 0)
            {
                // SelectedId is set to -1 before SetFirstAvailableStepId, so no earlier selection
                // is kept.
                Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId = -1;
                Input.CommonParameters.KeyCreationInfo.ShaftParent.SetFirstAvailableStepId();
            }

            if (Input.CommonParameters.KeyCreationInfo.HubParent != null && entityNumber == 1)
            {
                Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId = -1;
                Input.CommonParameters.KeyCreationInfo.HubParent.SetFirstAvailableStepId();
            }
        }    
        #endregion methods
    }
}
