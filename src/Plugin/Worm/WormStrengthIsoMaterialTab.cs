/*
 * Material tab of the ISO strength input, holding worm and wheel sub-tabs in a tab control;
 * UpdateData simply passes the update to the worm tab first and then to the wheel tab.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoMaterialTab
    {
        internal TabControl Parent { get; } = new TabControl();
        internal WormStrengthIsoMaterialWormTab WormTab { get; }
        internal WormStrengthIsoMaterialWheelTab WheelTab { get; }

        public WormStrengthIsoMaterialTab(DialogEvents dialogEvents)
        {
            Parent = new TabControl() { Label = Resources.IDS_WormGearing_StrengthIso_MaterialTab_Title };

            // Таб "Червяк"
            WormTab = new WormStrengthIsoMaterialWormTab(dialogEvents);
            // Each sub-tab is added by wrapping its group in a new Tab.
            Parent.Tabs.Add(new Tab() { Control = WormTab.Parent });

            // Таб "Колесо"
            WheelTab = new WormStrengthIsoMaterialWheelTab(dialogEvents);
            Parent.Tabs.Add(new Tab() { Control = WheelTab.Parent });
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            WormTab.UpdateData(dialogHandler);
            WheelTab.UpdateData(dialogHandler);
        }
    }
}
