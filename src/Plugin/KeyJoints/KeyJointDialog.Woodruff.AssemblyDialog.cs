/*
 * Hosts the Woodruff assembly-block settings as four tabs: assembly, key, shaft and hub. Each tab
 * is a sub-dialog whose Parent control is labelled and tagged with a CommonData tag. UpdateData
 * refreshes every sub-dialog from the handler and shows only the key, shaft and hub tabs the model
 * needs. If the selected tab has just been hidden, the selection moves back to the assembly tab.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointWoodruffAssemblyDialog : KeyJointAbstractDialog
    {
        internal WoodruffAssemblyDialog AssemblyDialog { get; }

        internal WoodruffKeyDialog KeyDialog { get; }

        internal WoodruffShaftDialog ShaftDialog { get; }

        internal WoodruffHubDialog HubDialog { get; }

        /// <summary>
        /// Tabs are found later by their tag, not by index, so the order they are added here only
        /// sets display order.
        /// </summary>
        internal TabControl TabControl = new TabControl();

        internal KeyJointWoodruffAssemblyDialog(DialogEvents dialogEvents)
        {
            AssemblyDialog = new WoodruffAssemblyDialog(dialogEvents) { Parent = { Label = Resources.IDS_KeyJoint_Assembly_Title } };
            KeyDialog = new WoodruffKeyDialog(dialogEvents) { Parent = { Label = Resources.IDS_KeyJoint_Key_Title } };
            ShaftDialog = new WoodruffShaftDialog(dialogEvents) { Parent = { Label = Resources.IDS_KeyJoint_Shaft_Title } };
            HubDialog = new WoodruffHubDialog(dialogEvents) { Parent = { Label = Resources.IDS_KeyJoint_Hub_Title } };

            TabControl.Tabs.Add(new Tab { Control = AssemblyDialog.Parent, Tag = CommonData.AssemblyTabTag });
            TabControl.Tabs.Add(new Tab { Control = KeyDialog.Parent, Tag = CommonData.KeyTabTag });
            TabControl.Tabs.Add(new Tab { Control = ShaftDialog.Parent, Tag = CommonData.ShaftTabTag });
            TabControl.Tabs.Add(new Tab { Control = HubDialog.Parent, Tag = CommonData.HubTabTag });

            Parent.Add(TabControl);
        }

        public void UpdateData(KeyJointDialogHandler handler)
        {
            var woodruff = handler.Input.Woodruff;

            // Example: CreateOnlyKey false with KeywaysToCreate.HubKeyway gives needShaft false
            // and needHub true. CreateOnlyKey true makes both needShaft and needHub false,
            // whatever KeywaysToCreate says.
            var needKey = woodruff.Model.IsKeyToBeCreated;
            var needShaft = !woodruff.Model.CreateOnlyKey && (woodruff.Model.KeywaysToCreate == KeywaysToCreate.Both || woodruff.Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway);
            var needHub = !woodruff.Model.CreateOnlyKey && (woodruff.Model.KeywaysToCreate == KeywaysToCreate.Both || woodruff.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway);

            // All four sub-dialogs are refreshed, even those whose tab is about to be hidden.
            AssemblyDialog.UpdateData(handler);
            KeyDialog.UpdateData(handler);
            ShaftDialog.UpdateData(handler);
            HubDialog.UpdateData(handler);

            KeyDialog.Parent.IsVisible = needKey;
            ShaftDialog.Parent.IsVisible = needShaft;
            HubDialog.Parent.IsVisible = needHub;

            // The assembly tab is never hidden here, so it is the fallback; FirstOrDefault finds
            // it by its tag.
            var selectedTab = TabControl.SelectedTab;
            if ((string)selectedTab.Tag == CommonData.KeyTabTag && !needKey ||
                (string)selectedTab.Tag == CommonData.ShaftTabTag && !needShaft ||
                (string)selectedTab.Tag == CommonData.HubTabTag && !needHub)
            {
                TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.AssemblyTabTag).FirstOrDefault();
            }
        }
    }
}
