/*
 * Builds the ISO/DIN strength group: a method selector, the strength tabs and a centred row with a
 * coefficients button and a results button. UpdateData saves or loads the selected method and then
 * updates the tabs.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoDialog
    {
        internal GroupControl Parent { get; } = new GroupControl();
        internal StrengthIsoMethodSelect MethodSelect { get; }
        internal WormStrengthIsoTabs Tabs { get; }
        public ButtonControl IsoCoeffsButton { get; }
        public ButtonControl IsoResultsButton { get; }


        public WormStrengthIsoDialog(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            // Выбор метода - таб "По Изу"
            MethodSelect = Parent.Add(new StrengthIsoMethodSelect());
            Tabs = new WormStrengthIsoTabs(dialogEvents);
            Parent.Add(Tabs.Parent);

            // Кнопка "Результаты расчета/Коэффициенты"
            IsoCoeffsButton = new ButtonControl() { Text = Resources.IDS_WormGearing_StrengthIso_CoeffsButton_Name };
            IsoResultsButton = new ButtonControl() { Text = Resources.IDS_WormGearing_StrengthIso_ResultsButton_Name };
            // The button row is nested in a second compact grid so that the outer grid can be
            // centred as a whole.
            var grid = Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(IsoCoeffsButton, IsoResultsButton));
            var alignedGrid = Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(grid));
            alignedGrid.HorizontalAlignment = HorizontalAlignment.Center;
            // Both buttons are registered with the dialog events, the same way as the other
            // inputs.
            dialogEvents.SubscribeToChanges(IsoCoeffsButton);
            dialogEvents.SubscribeToChanges(IsoResultsButton);
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            if (dialogHandler.IsSaved)
            {
                dialogHandler.Input.StrengthInput.IsoAndDin.Method = MethodSelect.SelectedEnum;
            }
            else
            {
                MethodSelect.Load(dialogHandler.Input.StrengthInput.IsoAndDin.Method);
            }
            // The tabs are updated after the method, in both saving and loading.
            Tabs.UpdateData(dialogHandler);
        }
    }
}
