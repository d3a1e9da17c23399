/*
 * Top-level properties dialog for cylindrical key joints. It builds the main tab group, the tool
 * and geometry tabs, and a strength tab chosen by calculation method, all sharing the base
 * DialogEvents. UpdateData runs the base first and then each child in turn. SetupPropertiesWindow
 * appends the tabs to the window in display order, and FillOptions marks which recalculation a
 * sender's change calls for.
 */
using TFlex.Command;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using System;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Параметры цельных шпонок
    /// </summary>
    class KeyJointCylindricalDialog : KeyJointDialog
    {
        public KeyJointCylindricalAssemblyDialog AssemblyBlockDialog { get; }

        internal CylindricalToolDialog ToolDialog { get; }

        internal CylindricalGeometryDialog GeometryDialog { get; }

        internal KeyJointCylindricalDialog(KeyJointInput input)
        {
            AssemblyBlockDialog = new KeyJointCylindricalAssemblyDialog(DialogEvents);
            ToolDialog = new CylindricalToolDialog(DialogEvents);
            GeometryDialog = new CylindricalGeometryDialog(DialogEvents);
            StrengthDialog = GetCylindricalStrengthDialog(input);
        }

        /// <summary>
        /// Called from the constructor. An Acherkan or Avdonchenkova method gets its matching
        /// strength dialog; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private KeyJointStrengthDialog GetCylindricalStrengthDialog(KeyJointInput input)
        {
            switch (input.Strength.CalculationMethodForCylindrical)
            {
                case CalculationMethodForCylindricalKey.Acherkan:
                    return new AcherkanCylindricalKeyStrengthDialog(DialogEvents);
                case CalculationMethodForCylindricalKey.Avdonchenkova:
                    return new AvdonchenkovaCylindricalKeyStrengthDialog(DialogEvents);
                default:
                    throw new ArgumentOutOfRangeException(nameof(input.Strength.CalculationMethodForCylindrical), input.Strength.CalculationMethodForCylindrical, null);
            }
        }

        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // The base runs first, and then the children in the order assembly, tool, geometry.
            base.UpdateData(handler);
            AssemblyBlockDialog.UpdateData(handler);
            ToolDialog.UpdateData(handler);
            GeometryDialog.UpdateData(handler);
        }

        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);
            // Tabs appear in the order they are appended: main parameters, tool, tolerances,
            // geometry, the tabs from AppendStrengthTabs, strength and strength results.
            window.AppendTab(AssemblyGroupId, AssemblyBlockDialog.Parent, Resources.IDS_KeyJoint_MainParameters_Title);
            window.AppendTab(ToolGroupId, ToolDialog.Parent, Resources.IDS_KeyJoint_Tool_Title);
            AppendToleranceTab(window);
            window.AppendTab(GeometryGroupId, GeometryDialog.Parent, Resources.IDS_KeyJoint_Geometry_Title);
            AppendStrengthTabs(window);
            window.AppendTab(StrengthGroupId, StrengthDialog.Parent, Resources.IDS_KeyJoint_Strength_Title);
            window.AppendTab(StrengthResultsGroupId, StrengthResultsDialog.Parent, Resources.IDS_KeyJoint_Strength_TitleResults, true, false);
        }

        internal override void FillOptions(KeyJointRecalculateOptions options, object sender)
        {
            base.FillOptions(options, sender);
            // Plain assignment replaces whatever these two flags held after the base call. A
            // change in either GOST form list counts as a key form change.
            options.ShaftDiameterChanged = sender == AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric;
            options.KeyFormTypeChanged = sender == AssemblyBlockDialog.KeyDialog.KeyFormGost12207Select
                || sender == AssemblyBlockDialog.KeyDialog.KeyFormGost3128Select;
        }
    }
}
