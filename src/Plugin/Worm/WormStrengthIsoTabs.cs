/*
 * Tab control for the ISO strength input with load, material, lubricant and other tabs, built in
 * that order from the same dialog events. UpdateData passes the update to each tab in the same
 * order in which the tabs appear.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoTabs
    {
        internal TabControl Parent { get; } = new TabControl();
        internal WormStrengthIsoLoadTab LoadTab { get; }
        internal WormStrengthIsoMaterialTab MaterialTab { get; }
        internal WormStrengthIsoLubricantTab LubricantTab { get; }
        internal WormStrengthIsoOtherTab OtherTab { get; }


        public WormStrengthIsoTabs(DialogEvents dialogEvents)
        {
            Parent = new TabControl();

            // Таб "Нагрузка"
            LoadTab = new WormStrengthIsoLoadTab(dialogEvents);
            // Each tab's root control becomes the content of a new Tab.
            Parent.Tabs.Add(new Tab() { Control = LoadTab.Parent });

            // Таб "Материал"
            MaterialTab = new WormStrengthIsoMaterialTab(dialogEvents);
            Parent.Tabs.Add(new Tab() { Control = MaterialTab.Parent });

            // Таб "Смазка"
            LubricantTab = new WormStrengthIsoLubricantTab(dialogEvents);
            Parent.Tabs.Add(new Tab() { Control = LubricantTab.Parent });

            // Таб "Прочее"
            OtherTab = new WormStrengthIsoOtherTab(dialogEvents);
            Parent.Tabs.Add(new Tab() { Control = OtherTab.Parent });
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            // Every tab is updated, visible or not, so each one saves or loads its part of the ISO
            // strength input.
            LoadTab.UpdateData(dialogHandler);
            MaterialTab.UpdateData(dialogHandler);
            LubricantTab.UpdateData(dialogHandler);
            OtherTab.UpdateData(dialogHandler);
        }
    }
}
