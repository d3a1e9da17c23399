/*
 * Runs the interactive command that creates or edits a fit joint between a shaft-side parent and a
 * hub-side parent. The current InputState drives both the document selection and the visible
 * selection filters, and OnSelect accepts only wheel, shaft or rolling-bearing external operations
 * that pass the parent's rules and are not already the other parent. Picked objects go to the
 * dialog handler, which recalculates the joint and decides whether OK is enabled. OnOk commits
 * everything inside one DocumentChangesHandler bracket and then terminates the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Model3D;
using TFlex.Model;
using TFlex.Gears.Plugin.FitJoints;

namespace TFlex.Gears.Plugin.FitJoints
{
    /// <summary>
    /// 嵌合フィーチャーのコマンドです。
    /// </summary>
    internal class FitJointsCommand : BaseProxyCommand
    {
        #region Private Constants
        /// <summary>
        /// Keys under which the three dialog panels are registered as tabs of the properties window
        /// in CreatePropertiesWindow.
        /// </summary>
        private const string SelectionGroupId = "TFlexGearsPluginFitSelectionGroup";
        private const string MainGroupId = "TFlexGearsPluginFitMainGroup";
        private const string OperatingGroupId = "TFlexGearsPluginFitOperatingGroup";
        #endregion
        /// <summary>
        /// Backing field for State; UpdateSelector reads it directly, other members go through the
        /// property.
        /// </summary>
        private FitJointsCommand.InputState _state;
        private FitJointDialog _fitJointDialog;
        private FitJointsDialogHandler _dialogHandler;

        /// <summary>
        /// Default means no parent is being picked; in OnSelect ShaftParantInfo targets parent
        /// entity 0 and HubParentInfo targets parent entity 1.
        /// </summary>
        internal enum InputState
        {
            Default,
            ShaftParantInfo,
            HubParentInfo,
        }

        #region Public Properties
        public InputState State
        {
            get { return _state; }
            // Each change of input step re-syncs the highlighted objects and the visible filters,
            // so callers need no extra refresh after assigning a state.
            set
            {
                _state = value;
                UpdateSelection(Document);
                UpdateSelector();
            }
        }
        #endregion Public Properties

        #region Internal Properties
        internal FitJointOperation FitJointOperation => ProxyOperation as FitJointOperation;
        #endregion Internal Properties
        protected override TFProxyObjectsId ProxyObjectId => TFProxyObjectsId.FitJoint;

        protected override Commands CommandId => Commands.FitJoint;

        protected override BaseDialogHandler BaseDialogHandler => _dialogHandler;

        #region CTOR
        public FitJointsCommand(TFlex.Model.Document document, ExternalOperation externalOperation)
             : base(document, externalOperation)
        {
            // Routes the command's Select events through OnSelect so candidates can be filtered
            // while the user hovers or picks.
            Select += OnSelect;
        }
        #endregion CTOR

        #region Protected Methods
        protected override void OnSelect(object sender, TFlex.Command.SelectEventArgs e)
        {
            // The base handler runs first, but e.Result is overwritten at the end of this method,
            // so only the checks below decide acceptance.
            base.OnSelect(sender, e);

            // Filtering only applies while a parent is being picked; in Default state every
            // candidate is rejected.
            var needFilterParent = (State == InputState.HubParentInfo || State == InputState.ShaftParantInfo);

            var result = false;
            if (needFilterParent && e.Object != null)
            {
                var externalOperation = e.Object as ExternalOperation;
                if (externalOperation != null)
                {
                    if ((externalOperation.ConstObject is WheelOperation ||
                        externalOperation.ConstObject is ShaftOperation ||
                        externalOperation.ConstObject is RollingBearingOperation) &&
                        CheckExternalOperationSelector())
                    {
                        // The hit object may be a sub-element, so the owning external operation is
                        // resolved before it is compared with the stored parents.
                        var oper = GearingAndJointHelper.FindParentExternalOperation(e.Object, Document);
                        if (oper != null)
                        {
                            var parentEntityNumber = 0;
                            
                            if (State == InputState.HubParentInfo)
                            {
                                // Parent entity numbers are 0 for the shaft side and 1 for the hub
                                // side; GetAnotherEntityNumber yields the opposite side.
                                parentEntityNumber = 1;
                            }
                            var parent = FitJointOperation.Input.FitCreationInfo.GetParentInformationByEntityNumber(parentEntityNumber);
                            // Runs before the acceptance test, so the stored parent location is
                            // updated even for a candidate that ends up rejected.
                            GearingAndJointHelper.UpdateParentLocation(parent, FitJointOperation.Input,
                                oper.TypeID);
                            var idOfOtherParent = GearingAndJointHelper.GetAnotherEntityNumber(parentEntityNumber);

                            // Prevents one object from filling both roles: with a shaft already
                            // stored as parent 0, hovering that same shaft in HubParentInfo state
                            // gives a matching id and the candidate is refused.
                            var sameObjectBeSkippedAsParent = FitJointOperation.Input.FitCreationInfo.GetParentInformationByEntityNumber(idOfOtherParent).ParentProxyId == oper.GetObjectId();

                            if (parent.IsAllowed(oper, false) && (!sameObjectBeSkippedAsParent))
                            {
                                result = true;
                            }
                        }
                    }
                }
            }

            e.Result = result;
        }

        protected override void UpdateSelection(TFlex.Model.Document doc)
        {
            base.UpdateSelection(doc);
            // Clearing first keeps objects left from an earlier state from staying highlighted
            // next to the operation's current inputs.
            doc.Selection.DeselectAll();

            foreach (var obj in FitJointOperation.GetSelectableObjects(doc))
            {
                SafeSelectObject(obj);
            }
        }

        protected override void UpdateSelector()
        {
            base.UpdateSelector();
            if (_state == InputState.Default)
            {
                // In Default state no filter is offered, because nothing can be picked.
                SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
            }
            else
            {
                SetVisibleFilters(this, new[] { ObjectType.GeometricalObject });
            }
        }

        protected override void OnObjectSelected(ModelObject selectedObject)
        {
            // Picks made while no parent is requested are ignored, so the dialog only changes
            // after a parent step has been chosen.
            if (State == InputState.Default)
            {
                return;
            }

            if (selectedObject == null)
            {
                return;
            }

            if (selectedObject is ExternalOperation ex)
            {
                base.OnObjectSelected(selectedObject);
                _dialogHandler.OnObjectSelected(selectedObject);
                // Recalculates straight away so the dialog shows the joint with the new parent,
                // and then rebuilds the automenu because CanExecuteOk may have changed.
                _dialogHandler.RunIntermediateRecalculation(true, true, true);

                ReinitAutomenuAndButtons();
            }
        }


        /// <summary>
        /// Steps run in a fixed order: open the change bracket, recalculate, write the dialog
        /// values into the proxy, record whether this is a subcommand, update linked operations
        /// only at top level, clean up, close the bracket, then terminate.
        /// </summary>
        protected override void OnOk()
        {
            DocumentChangesHandler handler = FitJointOperation?.DocumentChangeHandler;
            handler?.BeginChanges();
            _dialogHandler.RunIntermediateRecalculation(true, true, true);
            _dialogHandler.ReWriteProxy();

            _dialogHandler.FitOperation.Input.FitCreationInfo.UpdateIfSubcommand(IsSubcommand);
            if (!IsSubcommand)
            {
                // Linked external operations are refreshed only when this command runs on its own;
                // as a subcommand that step is left out.
                GearingAndJointHelper.UpdateLinkedExternalOperations(_dialogHandler._operation, Document, handler);
            }

            _dialogHandler?.Cleanup();
            handler?.EndChanges(ExternalOperation);
            Terminate();
        }

        /// <summary>
        /// Обработка окончания работы команды.
        /// </summary>
        protected override void OnCommandExit(object sender, ExitEventArgs e)
        {
            base.OnCommandExit(sender, e);
            // Saves the selection-filter choices when the command exits.
            _selectionFilterState.SaveState(this);
        }

        protected override PropertiesWindow CreatePropertiesWindow()
        {
            // The dialog and its handler are created here rather than in the constructor, so
            // _dialogHandler is null until the properties window is built.
            _fitJointDialog = new FitJointDialog();
            _dialogHandler = new FitJointsDialogHandler(this, FitJointOperation, _fitJointDialog, Document);

            var propertiesWindow = new PropertiesWindow();

            propertiesWindow.AppendTab(MainGroupId,
                _fitJointDialog.MainParam.Parent, Properties.Resources.IDS_LoadsDiagram_MainTab_Title);

            propertiesWindow.AppendTab(SelectionGroupId,
                _fitJointDialog.SelectionGroup.Parent, Properties.Resources.IDS_LoadsDiagram_MainTab_Title);

            propertiesWindow.AppendTab(OperatingGroupId,
                _fitJointDialog.Operating.Parent, Properties.Resources.IDS_LoadsDiagram_MainTab_Title);

            return propertiesWindow;
        }

        protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
        {
            base.OnCommandPreInitialize(sender, e);

        }

        protected override void UpdateHeaderButtons()
        {
            base.UpdateHeaderButtons();

            // The OK header button follows the handler's CanOk verdict each time header buttons
            // are refreshed.
            PropertiesWindow?.EnableHeaderButton(PropertiesWindowHeaderButton.Ok, CanExecuteOk());
        }

        protected override void CreateAutoMenu()
        {
            base.CreateAutoMenu();

            // The confirm and recalculate buttons share one style, so both are disabled whenever
            // OK cannot run; Cancel always stays enabled.
            Button.Style commonButtonStyle = CanExecuteOk() ? Button.Style.Default : Button.Style.Disabled;

            var buttons = new List<Button>();

            buttons.Add(new DefaultButton(DefaultButton.Kind.EnterForCurrentVariant, commonButtonStyle));

            // The recalculate button carries the R shortcut, which OnCommandKeyPressed handles as
            // well.
            var runIntermediateButton = new SingleButton((int)Commands.Recalculate, KeyCode.R, commonButtonStyle);
            buttons.Add(runIntermediateButton);

            buttons.Add(new SeparatorButton());
            buttons.Add(new DefaultButton(DefaultButton.Kind.Cancel));
            Automenu = new Automenu(buttons.ToArray());
        }

        protected override void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            base.OnHeaderButtonPressed(sender, e);

            // Pressing the OK header button runs the same path as the recalculate button and R key
            // after the base handler has run.
            if (e.Button == PropertiesWindowHeaderButton.Ok)
            {
                OnRecalculateButtonPressed();
            }
        }

        protected override void OnCommandKeyPressed(object sender, KeyEventArgs e)
        {
            base.OnCommandKeyPressed(sender, e);
            if (e.Code == KeyCode.R)
            {
                OnRecalculateButtonPressed();
            }
        }

        private void OnRecalculateButtonPressed()
        {
            // Marks that the command was driven from the header buttons before recalculating.
            ClosedUsingHeaderButtons = true;
            _dialogHandler.RunIntermediateRecalculation(true, true, true);
        }

        public void ReloadDialog()
        {
            _dialogHandler.ReloadDialog();
            // The window is rebuilt after the handler reloads so the panels show the reloaded
            // values.
            RebuildPropWindow();
        }

        protected override bool CanExecuteOk()
        {
            // Before CreatePropertiesWindow has made the handler, OK counts as allowed.
            return _dialogHandler?.CanOk() ?? true;
        }

        #endregion Protected Methods
    }
}
