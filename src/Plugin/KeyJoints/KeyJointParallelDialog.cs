/*
 * Puts together the parallel-key form of the key joint dialog from sub-dialogs that all share the
 * inherited DialogEvents. The constructor creates the assembly tab container and the tool,
 * geometry and strength blocks. SetupPropertiesWindow places their panels into the properties
 * window in a fixed order, calling base helpers for the tolerance and strength tabs in between.
 * UpdateData refreshes the base state before each block. FillOptions works out which change flags
 * apply for recalculation by comparing the event sender with the sub-dialogs' controls by
 * reference.
 */
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using TFlex.Command;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class KeyJointParallelDialog : KeyJointDialog
    {
        public KeyJointParallelAssemblyDialog AssemblyBlockDialog { get; }
        public KeyJointToolDialog ToolDialog { get; }
        public KeyJointGeometryDialog GeometryDialog { get; }

        internal KeyJointParallelDialog(KeyJointInput input)
        {
            // Each block gets the same inherited DialogEvents instance that is passed to every
            // sub-dialog created here.
            AssemblyBlockDialog  = new KeyJointParallelAssemblyDialog(DialogEvents);
            ToolDialog           = new KeyJointToolDialog(DialogEvents);
            GeometryDialog       = new KeyJointParallelGeometryDialog(DialogEvents);
            // StrengthDialog is declared in the base class and is assigned here to the universal
            // parallel-key variant. SetupPropertiesWindow appends its Parent, so it must be set
            // before that call.
            StrengthDialog       = new KeyJointParallelKeyStrengthDialogUniversal(DialogEvents);
        }

        private KeyJointStrengthDialog GetParallelStrengthDialog(KeyJointInput input)
        {
            switch (input.Strength.CalculationMethodForParallelKey)
            {
                case CalculationMethodForParallelKey.Anuriev:
                    return new AnurievParallelKeyStrengthDialog(DialogEvents);
                case CalculationMethodForParallelKey.Acherkan:
                    return new AcherkanParallelKeyStrengthDialog(DialogEvents);
                case CalculationMethodForParallelKey.DIN6892B:
                    return new DIN6892BParallelKeyStrengthDialog(DialogEvents);
                case CalculationMethodForParallelKey.DIN6892C:
                    return new DIN6892CParallelKeyStrengthDialog(DialogEvents);
                case CalculationMethodForParallelKey.Niemann4:
                    return new Niemann4ParallelKeyStrengthDialog(DialogEvents);
                case CalculationMethodForParallelKey.Niemann5:
                    return new Niemann5ParallelKeyStrengthDialog(DialogEvents);
                default:
                    throw new ArgumentOutOfRangeException("CalculationMethodForParallelKey", input.Strength.CalculationMethodForParallelKey, null);
            }
        }

        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // The base state is refreshed first, and then each block is updated from the same
            // handler.
            base.UpdateData(handler);
            AssemblyBlockDialog.UpdateData(handler);
            ToolDialog.UpdateData(handler);
            GeometryDialog.UpdateData(handler);
        }


        /// <summary>
        /// The order of the calls below fixes the order of the tabs in the window. The strength
        /// results tab is the only one that passes true as the fourth argument.
        /// </summary>
        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);
            window.AppendTab(AssemblyGroupId, AssemblyBlockDialog.Parent, Resources.IDS_KeyJoint_MainParameters_Title, false, false);
            window.AppendTab(ToolGroupId, ToolDialog.Parent, Resources.IDS_KeyJoint_Tool_Title, false, false);
            AppendToleranceTab(window);
            window.AppendTab(GeometryGroupId, GeometryDialog.Parent, Resources.IDS_KeyJoint_Geometry_Title, false, false);
            AppendStrengthTabs(window);
            window.AppendTab(StrengthGroupId, StrengthDialog.Parent, Resources.IDS_KeyJoint_Strength_Title, false, false);
            window.AppendTab(StrengthResultsGroupId, StrengthResultsDialog.Parent, Resources.IDS_KeyJoint_Strength_TitleResults, true, false);
        }

        internal override void FillOptions(KeyJointRecalculateOptions options, object sender)
        {
            // Every flag below is reassigned on each call, so a flag left true by an earlier event
            // becomes false when an unrelated control raises the next one.
            base.FillOptions(options, sender);

            // Any of the five diameter controls counts as a shaft diameter change. For example,
            // editing CustomHubLeftDiameterNumeric sets both this flag and
            // CustomHubLeftDiameterChanged to true.
            options.ShaftDiameterChanged            = (sender == AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric) ||
                                                      (sender == AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric) ||
                                                      (sender == AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric) ||
                                                      (sender == AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric) ||
                                                      (sender == AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric);
            options.CustomShaftLeftDiameterChanged  = sender == AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric;
            options.CustomShaftRightDiameterChanged = sender == AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric;
            // The length controls affect only their own flags and not ShaftDiameterChanged.
            options.CustomShaftLengthChanged        = sender == AssemblyBlockDialog.ShaftDialog.CustomShaftLengthNumeric;
            options.CustomHubLeftDiameterChanged    = sender == AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric;
            options.CustomHubRightDiameterChanged   = sender == AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric;
            options.CustomHubLengthChanged          = sender == AssemblyBlockDialog.HubDialog.CustomHubLengthNumeric;

            // Manual key gauge input is enabled only when the toggle itself raised the event. Any
            // other sender sets this flag to false.
            options.EnableManualKeyGaugeInput = (sender == AssemblyBlockDialog.AssemblyDialog.ManualKeyGaugeSelectionToggle);

            // Only the tool type selector marks a tool change. Other tool dialog controls leave
            // this flag false.
            options.ToolChanged = sender == ToolDialog.ToolTypeSelect;
        }

    }
}
