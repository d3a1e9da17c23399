/*
 * Shows one numeric input for a rotation load's nominal value inside its own GroupControl, which
 * callers place in the dialog. The input is created through dialogEvents and subscribed to change
 * notification. UpdateData and UpdateDataForGearing both just load NominalLoadValue with the saved
 * flag.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft

{
    class RotationLoadDialog
    {
        internal NumericInputControl LoadValueNumeric { get; }
        internal GroupControl Parent { get; } = new GroupControl();

        public RotationLoadDialog(DialogEvents dialogEvents)
        {
            LoadValueNumeric = dialogEvents.AddNumeric(Resources.IDS_Shaft_Strength_LoadValue, false);
            Utils.SetNumericPrecisionByGeneralSettings(LoadValueNumeric);

            Parent.Add(LoadValueNumeric);

            dialogEvents.SubscribeControlsToChanges(LoadValueNumeric);
        }
        internal void UpdateData(RotationLoadInput rotation, bool isSaved)
        {
            LoadValueNumeric.UpdateData(rotation.NominalLoadValue, isSaved);
        }
        internal void UpdateDataForGearing(RotationLoadInput rotation, bool isSaved)
        {
            LoadValueNumeric.UpdateData(rotation.NominalLoadValue, isSaved);
        }
    }
}
