/*
 * Builds a tab container for the assembly, key, shaft and hub sub-dialogs and keeps it in step
 * with the parallel key model. The constructor labels each sub-dialog's panel, wraps it in a tab
 * tagged with a CommonData string, and adds the tab control to this dialog's Parent. UpdateData
 * lets every sub-dialog refresh itself from the handler first. It then hides the key, shaft and
 * hub tabs according to the model flags. If the selected tab was just hidden, selection moves back
 * to the assembly tab, which is found by its tag.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Key;
using System.Linq;
using Tab = TFlex.Dialogs.Tab;
using TabControl = TFlex.Dialogs.TabControl;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class KeyJointParallelAssemblyDialog : KeyJointAbstractDialog
    {
        public KeyJointAssemblyDialog AssemblyDialog { get; }
        public KeyJointKeyDialog KeyDialog { get; }
        public KeyJointShaftDialog ShaftDialog { get; }
        public KeyJointHubDialog HubDialog { get; }

        /// <summary>
        /// Filled once in the constructor, in the order assembly, key, shaft, hub.
        /// </summary>
        internal TabControl TabControl = new TabControl();

        internal KeyJointParallelAssemblyDialog(DialogEvents dialogEvents)
        {
            AssemblyDialog  = new KeyJointAssemblyDialog(dialogEvents);
            AssemblyDialog.Parent.Label = Resources.IDS_KeyJoint_Assembly_Title;
            KeyDialog  = new KeyJointKeyDialog(dialogEvents);
            KeyDialog.Parent.Label = Resources.IDS_KeyJoint_Key_Title;
            ShaftDialog = new KeyJointShaftDialog(dialogEvents);
            ShaftDialog.Parent.Label = Resources.IDS_KeyJoint_Shaft_Title;
            HubDialog   = new KeyJointHubDialog(dialogEvents);
            HubDialog.Parent.Label = Resources.IDS_KeyJoint_Hub_Title;

            // The tags are how UpdateData identifies tabs when it checks and restores the
            // selection. The assembly tab is never hidden here, so it serves as the fallback.
            TabControl.Tabs.Add(new Tab { Control = AssemblyDialog.Parent, Tag = CommonData.AssemblyTabTag });
            TabControl.Tabs.Add(new Tab { Control = KeyDialog.Parent, Tag = CommonData.KeyTabTag });
            TabControl.Tabs.Add(new Tab { Control = ShaftDialog.Parent, Tag = CommonData.ShaftTabTag });
            TabControl.Tabs.Add(new Tab { Control = HubDialog.Parent, Tag = CommonData.HubTabTag  });
            Parent.Add(TabControl);
        }

        public void UpdateData(KeyJointDialogHandler handler)
        {
            ParallelKeyJointModelInput modelInput = handler.Input.ParallelKey.Model;

            bool isKeyVisible = modelInput.IsKeyToBeCreated;
            // For example, CreateOnlyKey false with KeywaysToCreate set to HubKeyway hides the
            // shaft tab and shows the hub tab. CreateOnlyKey true hides both keyway tabs whatever
            // KeywaysToCreate says.
            bool isShaftKeywayVisible = !modelInput.CreateOnlyKey && (modelInput.KeywaysToCreate == KeywaysToCreate.Both || modelInput.KeywaysToCreate == KeywaysToCreate.ShaftKeyway);
            bool isHubKeywayVisible = !modelInput.CreateOnlyKey && (modelInput.KeywaysToCreate == KeywaysToCreate.Both || modelInput.KeywaysToCreate == KeywaysToCreate.HubKeyway);
       
            AssemblyDialog.UpdateData(handler);
            KeyDialog.UpdateData(handler);
            ShaftDialog.UpdateData(handler);
            HubDialog.UpdateData(handler);

            KeyDialog.Parent.IsVisible    = isKeyVisible;
            ShaftDialog.Parent.IsVisible = isShaftKeywayVisible;
            HubDialog.Parent.IsVisible    = isHubKeywayVisible;
            
            // Read only after visibility is set, so the check sees the new state.
            Tab selectedTab = TabControl.SelectedTab;
            if ((((string) selectedTab.Tag == CommonData.KeyTabTag) && !isKeyVisible) ||
                ((string) selectedTab.Tag == CommonData.ShaftTabTag) && !isShaftKeywayVisible ||
                ((string) selectedTab.Tag == CommonData.HubTabTag) && !isHubKeywayVisible)
            {
                // FirstOrDefault would give null if no tab carried the assembly tag, but the
                // constructor always adds one.
                TabControl.SelectedTab = TabControl.Tabs.Where(it => (string) it.Tag == CommonData.AssemblyTabTag).FirstOrDefault();
            }
        }
    }
}
