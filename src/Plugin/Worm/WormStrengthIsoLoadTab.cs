/*
 * Load tab of the ISO strength input: driving type, dynamic factor KA, service life in hours and
 * starts per hour. UpdateData saves or loads the driving type according to the IsSaved flag and
 * passes each numeric value to its control with the same flag.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormStrengthIsoLoadTab
    {
        internal GroupControl Parent { get; } = new GroupControl();
        internal WormDrivingTypeByIso14521Select WormDrivingTypeByIso14521 { get; }
        public NumericInputControl DynamicFactor_KA { get; }
        public NumericInputControl LifeTime_Lh { get; }
        public NumericInputControl StartPerHourNumber_NS { get; }

        public WormStrengthIsoLoadTab(DialogEvents dialogEvents)
        {
            Parent = new GroupControl() { Label = Resources.IDS_WormGearing_StrengthIso_LoadTab_Title };

            // Расчетный тип работы привода/редуктора
            WormDrivingTypeByIso14521 = Parent.Add(new WormDrivingTypeByIso14521Select());
            dialogEvents.SubscribeToChanges(WormDrivingTypeByIso14521);

            // Коэффициент динамической нагрузки
            DynamicFactor_KA = Parent.Add(new NumericInputControl() { Label = Resources.IDS_WormGearing_StrengthIso_LoadTab_DynamicFactor, AllowVariable = true });
            // Numeric inputs are subscribed with a second argument of false, unlike the
            // driving-type select.
            dialogEvents.SubscribeToChanges(DynamicFactor_KA, false);

            // Срок службы редуктора
            LifeTime_Lh = Parent.Add(new NumericInputControl() { Label = Resources.IDS_WormGearing_StrengthIso_LoadTab_LifeTime, AllowVariable = true, Unit = StandardUnits.Time.Hour });
            dialogEvents.SubscribeToChanges(LifeTime_Lh, false);

            // Количество запусков/остановов в час
            StartPerHourNumber_NS = Parent.Add(new NumericInputControl() { Label = Resources.IDS_WormGearing_StrengthIso_LoadTab_StartPerHourNumber, AllowVariable = true });
            dialogEvents.SubscribeToChanges(StartPerHourNumber_NS, false);
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var input = dialogHandler.Input.StrengthInput;
            if (dialogHandler.IsSaved)
            {
                input.IsoAndDin.Loading.DrivingType = WormDrivingTypeByIso14521.SelectedEnum;
            }
            else
            {
                WormDrivingTypeByIso14521.Load(input.IsoAndDin.Loading.DrivingType);
            }
            // Each numeric control gets its loading value together with IsSaved, so the copy
            // direction follows the same flag as the driving type.
            DynamicFactor_KA.UpdateData(input.IsoAndDin.Loading.DynamicFactor_KA, dialogHandler.IsSaved);
            LifeTime_Lh.UpdateData(input.IsoAndDin.Loading.LifeTime_Lh, dialogHandler.IsSaved);
            StartPerHourNumber_NS.UpdateData(input.IsoAndDin.Loading.StartPerHourNumber_NS, dialogHandler.IsSaved);
        }
    }
}
