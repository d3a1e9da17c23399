/*
 * Builds the taper input for a cone shaft step: two numeric fields split by a colon label in a
 * one-row grid, plus a toggle whose changes are reported through the dialog events. UpdateData
 * fills the fields with the current step's taper numerator and divider, and sets the toggle from
 * the flag that marks the taper as main input.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ConeTaperControl
    {
        internal ToggleControl IsEnableToggle { get; } = new ToggleControl();

        internal StaticTextControl TaperLabel { get; } = new StaticTextControl()
        {
            Text = Resources.IDS_ShaftConeStep_Slope + ":",
            AutoAddLabelColon = true,
        };

        internal NumericInputControl FirstNumberNumeric { get; }
        internal StaticTextControl ColonLabel { get; }
        internal NumericInputControl SecondNumberNumeric { get; }

        internal GridControl Parent = new GridControl("ConeTaperControlGrid", 1, 3);

        public ConeTaperControl(DialogEvents dialogEvents)
        {
            FirstNumberNumeric = dialogEvents.AddNumeric(string.Empty);
            SecondNumberNumeric = dialogEvents.AddNumeric(string.Empty);
            ColonLabel = new StaticTextControl() { Text = ":" };

            // Both parts of the ratio must be at least 1e-5, so neither field accepts zero or a
            // negative value.
            FirstNumberNumeric.Range = new Range(1e-5, double.MaxValue);
            SecondNumberNumeric.Range = new Range(1e-5, double.MaxValue);

            Parent.SetControlsToGridRow(0, FirstNumberNumeric, ColonLabel, SecondNumberNumeric);
            // Column 1 is the column that holds the colon label.
            Parent.SetAutoWidth(1);
            dialogEvents.SubscribeToChanges(IsEnableToggle);
        }

        internal void UpdateData(ShaftDialogHandler handler)
        {
            // If the body is not cone input, nothing is loaded and the controls keep their
            // previous values.
            if (handler.Shaft.CurrentStep.Body is ConeStepInput currentSettings)
            {
                bool isSaved = handler.IsSaved;

                FirstNumberNumeric.UpdateData(currentSettings.TaperValue.Numerator, isSaved);
                SecondNumberNumeric.UpdateData(currentSettings.TaperValue.Divider, isSaved);

                IsEnableToggle.Load(currentSettings.TaperValue.UsedAsMainInput);
            }
        }
    }
}
