/*
 * Gathers the assembly, key, shaft and hub pages of a tangential key joint into one tab control.
 * The constructor builds the four child dialogs on the shared DialogEvents, gives each page a
 * caption, adds the pages as tabs in a fixed order and puts the tab control into this dialog's
 * Parent. UpdateData then hands the same handler to each child in that order, so one call saves or
 * reloads all four pages. KeyJointTangentialDialog shows this dialog as its main parameters tab
 * and reads the shaft diameter field through AssemblyDialog.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог окна для шпоночного соединения
    /// </summary>
    internal class KeyJointTangentialAssemblyDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Диалог окна сборки
        /// </summary>
        internal TangentialAssemblyDialog AssemblyDialog { get; }

        /// <summary>
        /// Диалог окна шпонки
        /// </summary>
        internal TangentialKeyDialog KeyDialog { get; }

        /// <summary>
        /// Диалог окна вала
        /// </summary>
        internal TangentialShaftDialog ShaftDialog { get; }

        /// <summary>
        /// Диалог окна ступицы
        /// </summary>
        internal TangentialHubDialog HubDialog { get; }

        /// <summary>
        /// The field is created with the object and receives its four tabs in the constructor,
        /// before Parent holds it.
        /// </summary>
        internal TFlex.Dialogs.TabControl TabControl = new TFlex.Dialogs.TabControl();

        /// <summary>
        /// Конструктор
        /// </summary>
        internal KeyJointTangentialAssemblyDialog(DialogEvents dialogEvents)
        {
            AssemblyDialog = new TangentialAssemblyDialog(dialogEvents);
            AssemblyDialog.Parent.Label = Resources.IDS_KeyJoint_Assembly_Title;
            KeyDialog = new TangentialKeyDialog(dialogEvents);
            KeyDialog.Parent.Label = Resources.IDS_KeyJoint_Key_Title;
            ShaftDialog = new TangentialShaftDialog(dialogEvents);
            ShaftDialog.Parent.Label = Resources.IDS_KeyJoint_Shaft_Title;
            HubDialog = new TangentialHubDialog(dialogEvents);
            HubDialog.Parent.Label = Resources.IDS_KeyJoint_Hub_Title;

            // Each tab's content is a child dialog's Parent container, and its CommonData tag
            // names the page independently of its position.
            TabControl.Tabs.Add(new Tab() { Control = AssemblyDialog.Parent, Tag = CommonData.AssemblyTabTag });
            TabControl.Tabs.Add(new Tab() { Control = KeyDialog.Parent, Tag = CommonData.KeyTabTag });
            TabControl.Tabs.Add(new Tab() { Control = ShaftDialog.Parent, Tag = CommonData.ShaftTabTag });
            TabControl.Tabs.Add(new Tab() { Control = HubDialog.Parent, Tag = CommonData.HubTabTag });
            Parent.Add(TabControl);
        }

        /// <summary>
        /// Обновляет данные диалога
        /// </summary>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            AssemblyDialog.UpdateData(handler);
            KeyDialog.UpdateData(handler);
            ShaftDialog.UpdateData(handler);
            HubDialog.UpdateData(handler);
        }
    }
}
