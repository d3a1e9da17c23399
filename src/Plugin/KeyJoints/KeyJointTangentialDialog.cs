/*
 * Properties dialog for a tangential key joint. The constructor builds the assembly block, which
 * holds four tabs of its own, plus the tool and geometry pages on the inherited DialogEvents. It
 * also picks the strength page from the calculation method stored in the input. UpdateData runs
 * the base update first and then each of the three pages. SetupPropertiesWindow appends the pages
 * as window tabs in a fixed order, mixed with the tolerance and strength tabs from the base class.
 * FillOptions marks a shaft diameter change when the sender is that field.
 */
using TFlex.Command;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог тангенциальной шпоночной передачи
    /// </summary>
    class KeyJointTangentialDialog : KeyJointDialog
    {
        /// <summary>
        /// Диалог блока сборки
        /// </summary>
        public KeyJointTangentialAssemblyDialog AssemblyBlockDialog { get; }
        
        /// <summary>
        /// Диалог инструмента
        /// </summary>
        internal TangentialToolDialog ToolDialog { get; }

        /// <summary>
        /// Диалог геометрии
        /// </summary>
        internal TangentialGeometryDialog GeometryDialog { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="input">Входные данные</param>
        internal KeyJointTangentialDialog(KeyJointInput input)
        {
            AssemblyBlockDialog = new KeyJointTangentialAssemblyDialog(DialogEvents);
            ToolDialog = new TangentialToolDialog(DialogEvents);
            GeometryDialog = new TangentialGeometryDialog(DialogEvents);
            // StrengthDialog is chosen once, at construction, from the method stored in input.
            StrengthDialog = GetTangentialStrengthDialog(input);
        }

        #region Private methods

        /// <summary>
        /// Получить диалог расчета на прочность
        /// </summary>
        /// <param name="input">Входные данные</param>
        /// <returns></returns>
        private KeyJointStrengthDialog GetTangentialStrengthDialog(KeyJointInput input)
        {
            // Acherkan and Kulick each get their own strength dialog; any other value skips the
            // switch and reaches the exception below.
            switch (input.Strength.CalculationMethodForTangentialKey)
            {
                case CalculationMethodForTangentialKey.Acherkan:
                    return new AcherkanTangentialKeyStrengthDialog(DialogEvents);
                case CalculationMethodForTangentialKey.Kulick:
                    return new KulickTangentialKeyStrengthDialog(DialogEvents);
            }

            // Reached only for an enum value that has no case above, for example an undefined
            // integer cast to the enum; the exception carries that value.
            throw new System.ArgumentOutOfRangeException(nameof(input.Strength.CalculationMethodForTangentialKey),
                input.Strength.CalculationMethodForTangentialKey, null);
        }

        #endregion

        #region Override methods

        /// <inheritdoc />
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            // The base update runs first, then the tangential pages in the order they were built.
            base.UpdateData(handler);
            AssemblyBlockDialog.UpdateData(handler);
            ToolDialog.UpdateData(handler);
            GeometryDialog.UpdateData(handler);
        }

        /// <inheritdoc />
        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);
            // Window tab order follows call order: main parameters, tool, tolerance, geometry, the
            // base strength tabs, then the chosen strength page and its results.
            window.AppendTab(AssemblyGroupId, AssemblyBlockDialog.Parent, Resources.IDS_KeyJoint_MainParameters_Title);
            window.AppendTab(ToolGroupId, ToolDialog.Parent, Resources.IDS_KeyJoint_Tool_Title);
            AppendToleranceTab(window);
            window.AppendTab(GeometryGroupId, GeometryDialog.Parent, Resources.IDS_KeyJoint_Geometry_Title);
            AppendStrengthTabs(window);
            window.AppendTab(StrengthGroupId, StrengthDialog.Parent, Resources.IDS_KeyJoint_Strength_Title);
            window.AppendTab(StrengthResultsGroupId, StrengthResultsDialog.Parent, Resources.IDS_KeyJoint_Strength_TitleResults);
        }

        /// <inheritdoc />
        internal override void FillOptions(KeyJointRecalculateOptions options, object sender)
        {
            base.FillOptions(options, sender);
            // This is a reference comparison: the flag is true only when the control raising the
            // change is the assembly page's shaft diameter field, and false for any other sender.
            // It overwrites whatever the base call set.
            options.ShaftDiameterChanged = sender == AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric;
        }

        #endregion
    }
}
