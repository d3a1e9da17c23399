/*
 * Shows read-only taper-key geometry in key, shaft and hub tabs added to the base TabControl.
 * UpdateData first refreshes the base and each tab. It then works out from the key model which
 * parts are to be created and moves the selection off a tab that is no longer needed. Tab
 * visibility is set last.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class TaperGeometryDialog : KeyJointGeometryDialog
    {
        public TaperKeyGeometryDialog KeyDialog { get; }

        public TaperShaftGeometryDialog ShaftDialog { get; }

        public TaperHubGeometryDialog HubDialog { get; }


        internal TaperGeometryDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            KeyDialog = new TaperKeyGeometryDialog { Parent = { Label = Resources.IDS_KeyJoint_Key_Title } };
            ShaftDialog = new TaperShaftGeometryDialog { Parent = { Label = Resources.IDS_KeyJoint_Shaft_Title } };
            HubDialog = new TaperHubGeometryDialog { Parent = { Label = Resources.IDS_KeyJoint_Hub_Title } };

            TabControl.Tabs.Add(new Tab { Control = KeyDialog.Parent, Tag = CommonData.KeyTabTag });
            TabControl.Tabs.Add(new Tab { Control = ShaftDialog.Parent, Tag = CommonData.ShaftTabTag });
            TabControl.Tabs.Add(new Tab { Control = HubDialog.Parent, Tag = CommonData.HubTabTag });

            Parent.Add(TabControl);
        }

        public override void UpdateData(KeyJointDialogHandler handler)
        {
            base.UpdateData(handler);

            KeyDialog.UpdateData(handler);
            ShaftDialog.UpdateData(handler);
            HubDialog.UpdateData(handler);

            // The part needs come from the ParallelKey model. Example: CreateOnlyKey true leaves
            // only needKey possibly true. KeywaysToCreate.ShaftKeyway with CreateOnlyKey false
            // gives needShaft true and needHub false.
            var generalData = handler.Input.ParallelKey.Model;
            var needKey = generalData.IsKeyToBeCreated;
            var needShaft = !generalData.CreateOnlyKey &&
                (generalData.KeywaysToCreate == KeywaysToCreate.Both || generalData.KeywaysToCreate == KeywaysToCreate.ShaftKeyway);
            var needHub = !generalData.CreateOnlyKey &&
                (generalData.KeywaysToCreate == KeywaysToCreate.Both || generalData.KeywaysToCreate == KeywaysToCreate.HubKeyway);

            // selectedTab is captured once, so all three checks below test the tab that was
            // selected before this update. At most one check can match, since a tab has only one
            // tag.
            var selectedTab = TabControl.SelectedTab;
            // When the key tab is no longer needed, the selection falls back to the shaft tab if
            // the shaft is needed, and otherwise to the hub tab.
            if ((string)selectedTab.Tag == CommonData.KeyTabTag && !needKey)
            {
                if (needShaft)
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.ShaftTabTag).FirstOrDefault();
                else
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.HubTabTag).FirstOrDefault();
            }

            // When the shaft tab is no longer needed, the selection prefers the key tab, then the
            // hub tab.
            if ((string)selectedTab.Tag == CommonData.ShaftTabTag && !needShaft)
            {
                if (needKey)
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.KeyTabTag).FirstOrDefault();
                else
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.HubTabTag).FirstOrDefault();
            }

            // When the hub tab is no longer needed, the selection prefers the key tab, then the
            // shaft tab.
            if ((string)selectedTab.Tag == CommonData.HubTabTag && !needHub)
            {
                if (needKey)
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.KeyTabTag).FirstOrDefault();
                else
                    TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.ShaftTabTag).FirstOrDefault();
            }

            // IsKeyToBeCreated is the same value already held in needKey.
            KeyDialog.Parent.IsVisible = generalData.IsKeyToBeCreated;
            ShaftDialog.Parent.IsVisible = needShaft;
            HubDialog.Parent.IsVisible = needHub;

        }
    }
}
