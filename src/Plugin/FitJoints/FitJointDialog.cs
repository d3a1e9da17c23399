/*
 * Builds the fit-joint dialog from three groups, each subscribing its controls to the shared
 * DialogEvents: part connection with shaft and hub parent selection, main diameter with active
 * length, and drive parameters. The dialog's UpdateData casts the handler to
 * FitJointsDialogHandler and refreshes the groups in this order: selection, main parameters,
 * operating. Each group reads the handler's Input and passes the handler's IsSaved flag to its
 * controls. In the operating group, IsSaved decides whether values go from the controls into Input
 * or back from Input into the controls.
 */
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal class FitJointDialog : BaseProxyDialog
    {
        protected const string FaceSelectionGroupId = "TFlexGearsPluginSplineJointFaceSelection";
        public FitJointSelectionGroup SelectionGroup { get; }
        public MainParameters MainParam { get; }
        public FitJointOperating Operating { get; }

        public FitJointDialog()
        {
            MainParam = new MainParameters(DialogEvents);
            SelectionGroup = new FitJointSelectionGroup(DialogEvents);
            Operating = new FitJointOperating(DialogEvents);
        }

        internal override void UpdateData(BaseDialogHandler baseHandler)
        {
            // The cast needs a FitJointsDialogHandler, and any other handler type throws
            // InvalidCastException.
            var dialogHandler = (FitJointsDialogHandler)baseHandler;
            SelectionGroup.UpdateData(dialogHandler);
            MainParam.UpdateData(dialogHandler);
            Operating.UpdateData(dialogHandler);
        }

        /// <summary>
        /// Groups the part-connection selector with two parent frames, shaft first and hub second,
        /// and shows each frame according to the chosen connection.
        /// </summary>
        internal class FitJointSelectionGroup
        {
            public GroupControl Parent { get; }

            public FitPartConnectionSelect ConnectionSelect { get;}
            public GearingJointParentFrame FitParentShaftFrame { get;}
            public GearingJointParentFrame FitParentHubFrame { get;}

            public FitJointSelectionGroup(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();
                ConnectionSelect = new FitPartConnectionSelect();
                Parent.Add(ConnectionSelect);
                // Only the connection selector is subscribed here; each parent frame receives
                // dialogEvents through its own constructor.
                dialogEvents.SubscribeToChanges(ConnectionSelect);

                FitParentShaftFrame = new GearingJointParentFrame(dialogEvents, Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft);
                Parent.Add(FitParentShaftFrame.Parent);

                FitParentHubFrame = new GearingJointParentFrame(dialogEvents, Properties.Resources.IDS_SplineJoint_FaceSelection_Hub);
                Parent.Add(FitParentHubFrame.Parent);
            }

            internal void UpdateData(FitJointsDialogHandler dialogHandler)
            {
                bool isSaved = dialogHandler.IsSaved;
                // Entity number 0 is the shaft side and 1 is the hub side, here and in the dialog
                // handler.
                ParentInformation parentInfo1 = GearingAndJointHelper.GetParentInformationToBuild(dialogHandler.Input, 0);
                ParentInformation parentInfo2 = GearingAndJointHelper.GetParentInformationToBuild(dialogHandler.Input, 1);


                var fitInput = dialogHandler.Input.FitCreationInfo;
                bool isProxyInSubdetail = dialogHandler.IsSubcommand;
                // The selector returns the connection to keep, and UpdateByPartConnection lets the
                // creation info adjust to it before visibility is derived below.
                fitInput.PartConnection = ConnectionSelect.UpdateData(fitInput.PartConnection, isSaved);
                fitInput.UpdateByPartConnection(fitInput.PartConnection);
                // In subcommand mode the connection choice and both parent frames are disabled.
                ConnectionSelect.IsEnabled = !isProxyInSubdetail;
                // An option is disabled once the opposite side has a parent. Option 0 is disabled
                // when the hub side (entity 1) has a nonzero parent id, and option 1 when the
                // shaft side (entity 0) has one. For example, a shaft parent with id 42 leaves
                // options 0 and 2 selectable.
                ConnectionSelect.Items[0].IsEnabled = parentInfo2.ParentProxyId == 0;
                ConnectionSelect.Items[1].IsEnabled = parentInfo1.ParentProxyId == 0;
                ConnectionSelect.Items[2].IsEnabled = true;


                // ShaftAndHub shows both frames, Shaft shows only the shaft frame, and Hub shows
                // only the hub frame.
                bool visibleShaftGroup = fitInput.PartConnection == FitPartConnection.ShaftAndHub || fitInput.PartConnection == FitPartConnection.Shaft;
                bool visibleHubGroup = fitInput.PartConnection == FitPartConnection.ShaftAndHub || fitInput.PartConnection == FitPartConnection.Hub;

                ShaftUtils.IsControlsEnabled(!isProxyInSubdetail, FitParentShaftFrame.Parent.Children);
                ShaftUtils.IsControlsEnabled(!isProxyInSubdetail, FitParentHubFrame.Parent.Children);

                // Each frame is updated with its entity number before its visibility is set.
                FitParentShaftFrame.Update(dialogHandler, 0);
                FitParentHubFrame.Update(dialogHandler, 1);

                FitParentShaftFrame.Parent.IsVisible = visibleShaftGroup;
                FitParentHubFrame.Parent.IsVisible = visibleHubGroup;
            }
        }

        /// <summary>
        /// Holds the main diameter and active length inputs in millimetres; both accept variables
        /// and show a lock toggle that locks on click or on variable change.
        /// </summary>
        internal class MainParameters
        {
            public GroupControl Parent { get; }
            public NumericInputControl MainDiameter { get; }

            public NumericInputControl ActiveLength { get; }

            public MainParameters(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();
                MainDiameter = Parent.Add(new NumericInputControl
                {
                    Unit = StandardUnits.Length.Millimeter,
                    Label = Properties.Resources.IDS_FitJoint_MainDiameter,
                    AllowVariable = true,
                    LockMode = ToolVisibility.Visible,
                    LockBehavior = ControlLockBehavior.ClickOrVariableChange
                });
                dialogEvents.SubscribeToChanges(MainDiameter, false);

                ActiveLength = Parent.Add(new NumericInputControl
                {
                    Unit = StandardUnits.Length.Millimeter,
                    Label = Properties.Resources.IDS_FitJoint_ActiveLength,
                    AllowVariable = true,
                    LockMode = ToolVisibility.Visible,
                    LockBehavior = ControlLockBehavior.ClickOrVariableChange
                });
                dialogEvents.SubscribeToChanges(ActiveLength, false);
            }

            internal void UpdateData(FitJointsDialogHandler dialogHandler)
            {
                var mainParam = dialogHandler.Input.MainParameters;

                MainDiameter.UpdateData(mainParam.MainDiameter, dialogHandler.IsSaved);
                // Both values go through the controls' UpdateData with the same IsSaved flag, so
                // they move in the same direction on each pass.
                ActiveLength.UpdateData(mainParam.ActiveLength, dialogHandler.IsSaved);
            }

        }

        /// <summary>
        /// Enum selector over FitPartConnection whose item texts come from
        /// FitJointsNames.GetDescription.
        /// </summary>
        internal class FitPartConnectionSelect : EnumSelectControl<FitPartConnection> 
        {
            public FitPartConnectionSelect() : base(FitJointsNames.GetDescription)
            {
                Label = Properties.Resources.IDS_FitJoint_ListOfConnectedPart;
            }
        }

        /// <summary>
        /// Wraps the drive parameters control that edits power, rotation speed and torque.
        /// </summary>
        internal class FitJointOperating
        {
            public GroupControl Parent { get; }
            internal DriveParametersControl DriveParametersControl { get; }

            internal FitJointOperating(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();

                DriveParametersControl = new DriveParametersControl(dialogEvents);
                Parent.Add(DriveParametersControl.Parent);
            }

            internal void UpdateData(FitJointsDialogHandler dialogHandler)
            {
                var operChar = dialogHandler.Input.OperatingCharacteristics;
                // Load data counts as defined in the assembly if either the shaft parent or the
                // hub parent says so; the flag is passed on to DriveParametersControl.UpdateData.
                bool isDefineInAssembly = false;
                if (dialogHandler.Input.FitCreationInfo.ShaftParent.OwnerLoad.IsDefineInAssembly ||
                    dialogHandler.Input.FitCreationInfo.HubParent.OwnerLoad.IsDefineInAssembly)
                {
                    isDefineInAssembly = true;
                }

                // When saving, the analysis parameters and the diagram choice go from the control
                // into Input; otherwise Input is copied into the control.
                if (dialogHandler.IsSaved)
                {
                    operChar.SelectedAnalysisParameters = DriveParametersControl.SelectedAnalysisParameters;
                    // An unset checkbox (null) is saved as false.
                    operChar.IsByDiagram = DriveParametersControl.ByDiagram.IsChecked.GetValueOrDefault();
                }
                else
                {
                    // The checkbox is set from Input inside SuppressEvents, so loading it is not
                    // reported back as a user change.
                    using (DriveParametersControl.ByDiagram.SuppressEvents())
                    {
                        DriveParametersControl.ByDiagram.IsChecked = operChar.IsByDiagram ? true : false;
                    }

                    DriveParametersControl.SelectedAnalysisParameters = operChar.SelectedAnalysisParameters;                
                }
                // Runs in both directions, after the diagram flag and analysis parameters are in
                // place, with the current power, speed and torque.
                DriveParametersControl.UpdateData(operChar.Power, operChar.RotationSpeed, operChar.Torque, operChar.IsByDiagram, dialogHandler.IsSaved, isDefineInAssembly);
            }
        }
    }
}
