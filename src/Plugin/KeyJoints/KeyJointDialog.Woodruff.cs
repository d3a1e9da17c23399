/*
 * Builds the Woodruff key-joint properties window from three parts: an assembly block, a geometry
 * dialog and a strength dialog, all created on the shared DialogEvents. UpdateData refreshes them
 * together, and SetupPropertiesWindow appends them as property tabs in a fixed order. FillOptions
 * turns the control that raised a change into flags on the recalculation options.
 * GetWoodruffStrengthDialog maps the chosen strength calculation method to the dialog for that
 * method.
 */
using System;
using TFlex.Command;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointWoodruffDialog : KeyJointDialog
    {
        public KeyJointWoodruffAssemblyDialog AssemblyBlockDialog { get; }

        public WoodruffGeometryDialog GeometryDialog { get; }

        internal KeyJointWoodruffDialog(KeyJointInput input)
        {
            // All three dialogs are built on the same DialogEvents instance, so edits in any of
            // them go through the same change handling.
            AssemblyBlockDialog = new KeyJointWoodruffAssemblyDialog(DialogEvents);
            GeometryDialog = new WoodruffGeometryDialog(DialogEvents);
            StrengthDialog = new KeyJointWoodruffKeyStrengthDialogUniversal(DialogEvents);
        }

        /// <summary>
        /// Each of the four handled CalculationMethodForWoodruffKey values gets its own dialog
        /// bound to the same DialogEvents. Any other value throws ArgumentOutOfRangeException
        /// carrying that value.
        /// </summary>
        public KeyJointStrengthDialog GetWoodruffStrengthDialog(KeyJointInput input)
        {
            switch (input.Strength.CalculationMethodForWoodruffKey)
            {
                case CalculationMethodForWoodruffKey.Anuriev:
                    return new AnurievWoodruffKeyStrengthDialog(DialogEvents);
                case CalculationMethodForWoodruffKey.Acherkan:
                    return new AcherkanWoodruffKeyStrengthDialog(DialogEvents);
                case CalculationMethodForWoodruffKey.Niemann4:
                    return new Niemann4WoodruffKeyStrengthDialog(DialogEvents);
                case CalculationMethodForWoodruffKey.Niemann5:
                    return new Niemann5WoodruffKeyStrengthDialog(DialogEvents);
                default:
                    throw new ArgumentOutOfRangeException("CalculationMethodForWoodruffKey", input.Strength.CalculationMethodForWoodruffKey, null);
            }
        }

        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            base.UpdateData(handler);

            AssemblyBlockDialog.UpdateData(handler);
            GeometryDialog.UpdateData(handler);
        }

        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            // These tabs are appended after whatever the base adds, in this order: main
            // parameters, tolerances, geometry, the extra strength tabs, strength input and
            // strength results. Each goes under its group id.
            base.SetupPropertiesWindow(window);

            window.AppendTab(AssemblyGroupId, AssemblyBlockDialog.Parent, Properties.Resources.IDS_KeyJoint_MainParameters_Title);
            AppendToleranceTab(window);
            window.AppendTab(GeometryGroupId, GeometryDialog.Parent, Properties.Resources.IDS_KeyJoint_Geometry_Title);
            AppendStrengthTabs(window);
            window.AppendTab(StrengthGroupId, StrengthDialog.Parent, Properties.Resources.IDS_KeyJoint_Strength_Title);
            window.AppendTab(StrengthResultsGroupId, StrengthResultsDialog.Parent, Properties.Resources.IDS_KeyJoint_Strength_TitleResults);
        }

        internal override void FillOptions(KeyJointRecalculateOptions options, object sender)
        {
            // Every flag below is reassigned on each call, so a flag is true only for the one
            // control that raised this change and false for any other sender. The comparison is by
            // reference, so the sender must be the exact control instance held by the sub-dialogs.
            base.FillOptions(options, sender);

            options.ShaftDiameterChanged = sender == AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric;
            options.EnableManualKeyGaugeInput = sender == AssemblyBlockDialog.AssemblyDialog.IsKeyGaugeSelectionManualToggle;
            options.WoodruffSeriesChanged = sender == AssemblyBlockDialog.AssemblyDialog.TypeSeriesSelect;
            options.CustomShaftLeftDiameterChanged = sender == AssemblyBlockDialog.ShaftDialog.CustomShaftLeftDiameterNumeric;
            options.CustomShaftRightDiameterChanged = sender == AssemblyBlockDialog.ShaftDialog.CustomShaftRightDiameterNumeric;
            options.CustomShaftLengthChanged = sender == AssemblyBlockDialog.ShaftDialog.CustomShaftLengthNumeric;
            options.CustomHubLeftDiameterChanged = sender == AssemblyBlockDialog.HubDialog.CustomHubLeftDiameterNumeric;
            options.CustomHubRightDiameterChanged = sender == AssemblyBlockDialog.HubDialog.CustomHubRightDiameterNumeric;
            options.CustomHubLengthChanged = sender == AssemblyBlockDialog.HubDialog.CustomHubLengthNumeric;
        }
    }
}
