/*
 * Top-level strength tab control holding a single tab with the standard strength parameters;
 * UpdateData only passes the update on to them.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthParams
    {
        internal StrengthStandardParams StrengthStandardParams { get; }
        internal TabControl Parent { get; } = new TabControl();

        public WormStrengthParams(DialogEvents dialogEvents)
        {
            Parent = new TabControl();

            // Стандартный расчет прочности.
            StrengthStandardParams = new StrengthStandardParams(dialogEvents);
            // The strength-standard group is the only tab added here.
            Parent.Tabs.Add(new Tab() { Control = StrengthStandardParams.Parent });
        }
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            StrengthStandardParams.UpdateData(dialogHandler);
        }
    }
}
