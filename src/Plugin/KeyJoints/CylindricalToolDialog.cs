/*
 * Drives the tool tab: a toggle that decides whether the keyway machining lengths for shaft and
 * hub are entered by hand, plus the overall tool keyway length. Checking the toggle sets a flag
 * and triggers an input change. The resulting UpdateData pass then copies the computed shaft and
 * hub lengths into the manual ones, once. The toggle state is saved to or reloaded from
 * IsKeywaysLengthManualInput, which the shaft and hub tabs read.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Параметры цилиндрического инструмента
    /// </summary>
    class CylindricalToolDialog : KeyJointAbstractDialog
    {
        public ToggleControl IsAutoKeywayLengthToggle { get; }

        internal StaticTextControl ThereIsNoToolText { get; }

        internal NumericInputControl ToolLengthNumeric { get; }

        /// <summary>
        /// One-shot flag. The toggle's Checked event sets it, and it is cleared after the manual
        /// lengths are seeded.
        /// </summary>
        bool updateBoreLengths;
        /// <summary>
        /// Kept so that the event handler can start a recalculation pass.
        /// </summary>
        public DialogEvents dialogEvents;

        internal CylindricalToolDialog(DialogEvents dialogEvents)
        {
            this.dialogEvents = dialogEvents;
            //Ручной ввод
            IsAutoKeywayLengthToggle = Parent.Add(new ToggleControl()
            {
                Text = Resources.IDS_KeyJoint_Cylindrical_ManualInput,
            });
            IsAutoKeywayLengthToggle.Checked += IsAutoKeywayLengthToggle_Checked;
            dialogEvents.SubscribeToChanges(IsAutoKeywayLengthToggle);

            //Длина обработки шпонкой канавки
            ThereIsNoToolText = Parent.Add(new StaticTextControl()
            {
                Text = Resources.IDS_KeyJoint_Tool_ThereIsNoTool,
            });


            ToolLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Cylindrical_Tool_Length);
            ToolLengthNumeric.AllowVariable = false;
        }

        private void IsAutoKeywayLengthToggle_Checked(object sender, BaseEventArgs e)
        {
            updateBoreLengths = true;
            dialogEvents.TriggerInputChanged(null);
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input.Cylindrical;

            ToolLengthNumeric.UpdateData(input.Tool.ToolKeywayLength, handler.IsSaved);

            if (updateBoreLengths)
            {
                // Switching to manual input starts from the currently computed shaft and hub tool
                // lengths.
                input.Tool.ToolShaftKeywayLength.Set(input.ShaftKeyway.ShaftToolLength);
                input.Tool.ToolHubKeywayLength.Set(input.HubKeyway.HubToolLength);
                updateBoreLengths = false;
            }

            if (handler.Input.ParallelKey.Model.CreateOnlyKey)
            {
                ThereIsNoToolText.IsVisible = true;
                ToolLengthNumeric.IsVisible = false;
            }
            else
            {
                ThereIsNoToolText.IsVisible = false;
                // The length field shows only when the toggle is explicitly unchecked; a null
                // state hides it as well.
                ToolLengthNumeric.IsVisible = IsAutoKeywayLengthToggle.IsChecked == false;
            }

            if (handler.IsSaved)
            {
                input.Tool.IsKeywaysLengthManualInput = IsAutoKeywayLengthToggle.IsChecked.GetValueOrDefault();
            }
            else
            {
                // Events are suppressed so that restoring the toggle does not raise them,
                // including the Checked handler that reseeds the lengths.
                using (IsAutoKeywayLengthToggle.SuppressEvents())
                {
                    IsAutoKeywayLengthToggle.IsChecked = input.Tool.IsKeywaysLengthManualInput;
                }
            }
        }
    }
}
