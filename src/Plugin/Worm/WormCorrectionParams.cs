/*
 * Builds the correction part of the worm gearing dialog: outside-diameter and throat-radius
 * inputs, a chamfer on/off selector and shared chamfer parameters. The worm's chamfer group is
 * rebuilt to start with an auto-chamfer toggle. UpdateData writes controls to the correction input
 * when the handler is saved. Otherwise it loads them and applies limits from the computed worm
 * data. The chamfer tabs are re-enabled and then disabled again when auto chamfer is active, so
 * their enabled state always follows the current input.
 */
using System.Linq;
using TFlex.Dialogs;
using static TFlex.Gears.Plugin.Bevel.GearingDialog;
using TFlex.Gears.Bevel;
using TFlex.Gears.Worm;
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormCorrectionParams
    {
        #region Properties

        public GroupControl Parent { get; } = new GroupControl();

        public NumericInputControl WormOutsideDiameter { get; }

        public NumericInputControl ThroatFormRadius { get; }
        
        public ChamferEnabledSelectControl ChamferEnabledSelect { get; }

        public ChamferParams ChamferParams { get; }

        public ToggleControl AutoChamferToggle { get; }

        #endregion

        /// <snippet_include file="Dialog/WormCorrectionParams.cs" text=" WormCorrectionParams "/>
        /// <snippet_include file="Dialog/WormCorrectionParams.cs" text=" UpdateData "/>
        #region Add And Update Data

        /// <snippet_code id="01" file="Dialog/WormCorrectionParams.cs" title=" WormCorrectionParams ">
        public WormCorrectionParams(DialogEvents dialogEvents)
        {
            WormOutsideDiameter = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = IDS_WormGearing_Tool_WormOutsideDiameter,
                AllowVariable = true,
                LockMode = ToolVisibility.Expanded,
                LockBehavior = ControlLockBehavior.Extended
            });
            dialogEvents.SubscribeToChanges(WormOutsideDiameter);

            ThroatFormRadius = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = IDS_WormGearing_Tool_ThroatFormRadiush,
                AllowVariable = true,
                LockMode = ToolVisibility.Expanded,
                LockBehavior = ControlLockBehavior.Extended
            });
            dialogEvents.SubscribeToChanges(ThroatFormRadius);

            ChamferEnabledSelect = new ChamferEnabledSelectControl();
            Parent.Add(ChamferEnabledSelect);
            dialogEvents.SubscribeToChanges(ChamferEnabledSelect);
            // The labels turn the generic two-member chamfer parameters into worm (first) and
            // wheel (second) groups.
            ChamferParams = new ChamferParams(dialogEvents)
            {
                FirstGroupLabel = IDS_WormGearing_Correction_ChamferWorm,
                SecondTabLabel = IDS_WormGearing_Correction_ChamferWheel,
                SameAsFirstTabLabel = IDS_WormGearing_Correction_ChamferWheelSameAsWorm
            };

            AutoChamferToggle = new ToggleControl()
            {
                Text = IDS_WormGearing_Correction_AutoChamfer
            };
            dialogEvents.SubscribeToChanges(AutoChamferToggle);

            // The left group's children are cleared and rebuilt so the auto-chamfer toggle sits
            // above the left/right tab control.
            ChamferParams.LeftGear.Children.Clear();
            ChamferParams.LeftGear.Children.Add(AutoChamferToggle);
            ChamferParams.LeftGear.Children.Add(ChamferParams.LeftGear.LeftRightTabControl);
            Parent.Add(ChamferParams.Parent);
        }
        #endregion

        /// <snippet_code id="02" file="Dialog/WormCorrectionParams.cs" title=" UpdateData ">
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var input = dialogHandler.Input.CorrectionInput;
            // The outside-diameter input reads and writes the input's WheelOutsideDiameter value.
            WormOutsideDiameter.UpdateData(input.WheelOutsideDiameter, dialogHandler.IsSaved);
            ThroatFormRadius.UpdateData(input.ThroatFormRadius, dialogHandler.IsSaved);

            if (dialogHandler.IsSaved)
            {
                input.IsAutoChamfer = AutoChamferToggle.IsChecked == true;
            }
            else
            {
                // The toggle is offered only while chamfering is enabled and the gear reports that
                // auto chamfer is possible.
                AutoChamferToggle.IsVisible = input.ChamferParameters.Enabled && dialogHandler.Gear.CanHaveAutoChamfer();
                using (AutoChamferToggle.SuppressEvents())
                    AutoChamferToggle.IsChecked = input.IsAutoChamfer;

                // Limits come from the last computed geometry. When no computed data exists, the
                // inputs keep their previous limits.
                var gParams = dialogHandler.ComputedWormData?.WormGearData.WormStandardGeometricalParameters;
                if (gParams != null)
                {
                    WormOutsideDiameter.UpdateLimits(gParams.DiameterAndRadius.OutsideDiameter_de2, true);
                    ThroatFormRadius.UpdateLimits(gParams.DiameterAndRadius.ThroatFormRadius_rg2, true);
                }
            }

            // Tabs are re-enabled before each load so a disabled state left by an earlier
            // auto-chamfer pass does not stick after auto chamfer is turned off.
            if (!dialogHandler.IsSaved)
            {
                SetWormChamferTabsEnabled(true);
            }

            if (dialogHandler.IsSaved)     // Must be before setting the visible parameter
                dialogHandler.Input.CorrectionInput.ChamferParameters.Enabled = ChamferEnabledSelect.SelectedEnum == GearingChamferEdgeType.Edge;
            else
                using (ChamferEnabledSelect.SuppressEvents())
                    if (dialogHandler.Input.CorrectionInput.ChamferParameters.Enabled)
                        ChamferEnabledSelect.SelectedEnum = GearingChamferEdgeType.Edge;
                    else
                        ChamferEnabledSelect.SelectedEnum = GearingChamferEdgeType.None;

            // Symmetry can only be changed for a manual chamfer that is switched on.
            ChamferParams.LeftGear.Right.Symmetrical.IsEnabled = 
                input.ChamferParameters.Enabled && !input.IsAutoChamfer;
            ChamferParams.UpdateData(input.ChamferParameters, dialogHandler.IsSaved);
            // Disabling comes after ChamferParams.UpdateData, so the auto-chamfer lock is applied
            // last on load.
            if (!dialogHandler.IsSaved && dialogHandler.Gear.CanHaveAutoChamfer() && input.ChamferParameters.Enabled)
            {
                if (input.IsAutoChamfer)
                    SetWormChamferTabsEnabled(false);
            }
        }

        /// <summary>
        /// Sets the enabled state of every child of both the left and the right tab of the worm's
        /// chamfer group.
        /// </summary>
        void SetWormChamferTabsEnabled(bool isEnabled)
        {
            var wormTabs = ChamferParams.LeftGear.Left.Children.Concat(ChamferParams.LeftGear.Right.Children);
            foreach(var tab in wormTabs)
            {
                tab.IsEnabled = isEnabled;
            }
        }
    }
}
