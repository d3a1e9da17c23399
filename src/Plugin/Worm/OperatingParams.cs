/*
 * Builds the operating-parameters group around a shared drive-parameters control and keeps it in
 * step with the worm strength input. The constructor hides the power field, relabels the two
 * load-object items for worm and wheel input, and fixes the analysis to revolutions and torque.
 * UpdateData either writes the power input type and by-diagram flag from the controls into the
 * strength input, or loads them back into the controls. After either branch it passes speed,
 * torque and the assembly flag on to the drive-parameters control.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class OperatingParams
    {
        public GroupControl Parent { get; }
        public DriveParametersControl DriveParametersControl { get; }

        public OperatingParams(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            // Параметры привода
            DriveParametersControl = new DriveParametersControl(dialogEvents);
            // Power is locked and hidden, so only revolutions and torque are entered in this
            // group.
            DriveParametersControl.DrivePowerControl.LockState = CheckState.Checked;
            DriveParametersControl.DrivePowerControl.IsVisible = false;

            // Items 0 and 1 are relabelled so that the load-object choice reads as power input on
            // the worm or on the wheel.
            DriveParametersControl.LoadObject.Items[0].Text = Resources.IDS_WormGearing_StrengthIso_LoadTab_InputTypeWorm;
            DriveParametersControl.LoadObject.Items[1].Text = Resources.IDS_WormGearing_StrengthIso_LoadTab_InputTypeWheel;

            DriveParametersControl.SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;
            Parent.Add(DriveParametersControl.Parent);

            // Workaround to allow expanding the blocked torque control
            using (DriveParametersControl.RevolutionsControl.SuppressEvents())
            using (DriveParametersControl.TorqueControl.SuppressEvents())
            {
                DriveParametersControl.RevolutionsControl.LockState = CheckState.Unchecked;
                DriveParametersControl.TorqueControl.LockState = CheckState.Unchecked;
                DriveParametersControl.RevolutionsControl.LockBehavior = ControlLockBehavior.Weak;
                DriveParametersControl.TorqueControl.LockBehavior = ControlLockBehavior.Weak;
                DriveParametersControl.RevolutionsControl.LockMode = ToolVisibility.OnlyCurrentObject;
                DriveParametersControl.TorqueControl.LockMode = ToolVisibility.OnlyCurrentObject;
            }
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var input = dialogHandler.Input.StrengthInput;

            // True when either the worm's or the wheel's load is defined in the assembly; it
            // becomes the last argument of the drive-parameters update.
            bool wormOrWheelInAssembly = false;
            if (dialogHandler.Input.OnPluginBindingParam.PinionParent.OwnerLoad.IsDefineInAssembly ||
                dialogHandler.Input.OnPluginBindingParam.GearParent.OwnerLoad.IsDefineInAssembly)
            {
                wormOrWheelInAssembly = true;
            }

            if (dialogHandler.IsSaved)
            {
                // The casts between WormPowerInputType and LoadObjectType, here and in the load
                // below, rely on the two enums sharing numeric values; an unset ByDiagram (null)
                // is saved as false.
                input.PowerInputType = (WormPowerInputType)DriveParametersControl.LoadObject.SelectedEnum;
                input.IsByDiagram = DriveParametersControl.ByDiagram.IsChecked ?? false;
            }
            else
            {
                // Workaround to allow user to change Revolutions/Torque regardless the model element size
                DriveParametersControl.SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;

                // Events are suppressed so that loading stored values does not raise change
                // notifications back into the dialog.
                using (DriveParametersControl.ByDiagram.SuppressEvents())
                using (DriveParametersControl.LoadObject.SuppressEvents())
                {
                    DriveParametersControl.LoadObject.Load((LoadObjectType)input.PowerInputType);
                    DriveParametersControl.ByDiagram.IsChecked = input.IsByDiagram ? true : false;
                }
            }
            // Called after either branch with the IsSaved flag, so the drive-parameters control
            // handles speed and torque in both saving and loading.
            DriveParametersControl.UpdateData(null, input.RotationalSpeed_n, input.Torque_T, input.IsByDiagram, dialogHandler.IsSaved, wormOrWheelInAssembly);
        }
    }
}
