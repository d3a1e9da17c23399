/*
 * Groups the assembly, key, shaft and hub tabs of the cylindrical key joint into one tab control.
 * All four tabs share a single DialogEvents instance, so a change in any tab reaches the same
 * handler. UpdateData passes each call to all four tabs in a fixed order and then sets tab
 * visibility. The shaft and hub tabs are hidden when only the key is created, and the key tab
 * shows only for standard keys. Hidden tabs are still updated, so their values keep being saved
 * and loaded.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Параметры цельных шпонок
    /// </summary>
    class KeyJointCylindricalAssemblyDialog : KeyJointAbstractDialog
    {
        internal CylindricalAssemblyDialog AssemblyDialog { get; }

        internal CylindricalKeyDialog KeyDialog { get; }

        internal CylindricalShaftDialog ShaftDialog { get; }

        internal CylindricalHubDialog HubDialog { get; }

        internal TFlex.Dialogs.TabControl TabControl = new TabControl();

        internal KeyJointCylindricalAssemblyDialog(DialogEvents dialogEvents)
        {
            AssemblyDialog = new CylindricalAssemblyDialog(dialogEvents);
            AssemblyDialog.Parent.Label = Resources.IDS_KeyJoint_Assembly_Title;

            KeyDialog = new CylindricalKeyDialog(dialogEvents);
            KeyDialog.Parent.Label = Resources.IDS_KeyJoint_Key_Title;

            ShaftDialog = new CylindricalShaftDialog(dialogEvents);
            ShaftDialog.Parent.Label = Resources.IDS_KeyJoint_Shaft_Title;

            HubDialog = new CylindricalHubDialog(dialogEvents);
            HubDialog.Parent.Label = Resources.IDS_KeyJoint_Hub_Title;

            TabControl.Tabs.Add(new Tab() { Control = AssemblyDialog.Parent, Tag = CommonData.AssemblyTabTag });
            TabControl.Tabs.Add(new Tab() { Control = KeyDialog.Parent, Tag = CommonData.KeyTabTag });
            TabControl.Tabs.Add(new Tab() { Control = ShaftDialog.Parent, Tag = CommonData.ShaftTabTag });
            TabControl.Tabs.Add(new Tab() { Control = HubDialog.Parent, Tag = CommonData.HubTabTag });

            Parent.Add(TabControl);
        }

        public void UpdateData(KeyJointDialogHandler handler)
        {
            var keyJointInput = handler.Input.Cylindrical;

            var NotCreateOnlyKey = !keyJointInput.Model.CreateOnlyKey;

            AssemblyDialog.UpdateData(handler);
            KeyDialog.UpdateData(handler);
            ShaftDialog.UpdateData(handler);
            HubDialog.UpdateData(handler);

            ShaftDialog.Parent.IsVisible = NotCreateOnlyKey;
            HubDialog.Parent.IsVisible = NotCreateOnlyKey;
            KeyDialog.Parent.IsVisible = keyJointInput.Model.KeyCreationType == KeyCreationType.Standard;
        }
    }
}
