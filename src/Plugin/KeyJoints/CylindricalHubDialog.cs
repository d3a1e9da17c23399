/*
 * Drives the hub tab. It holds the hub keyway length, which can follow the hub length
 * automatically, and the tool length for the hub keyway, which is typed only when manual keyway
 * lengths are enabled on the tool tab. Values are saved or loaded according to handler.IsSaved.
 * The toggle is reloaded last, with events suppressed, so restoring it does not raise another
 * change.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Параметры цилиндрической шпоночной канавки
    /// </summary>
    class CylindricalHubDialog : KeyJointAbstractDialog
    {
        public ToggleControl IsAutoKeywayHubLengthToggle { get; }

        public NumericInputControl LengthNumeric { get; }

        public NumericInputControl BoreLengthNumeric { get; }

        internal CylindricalHubDialog(DialogEvents dialogEvents)
        {
            IsAutoKeywayHubLengthToggle = Parent.Add(new ToggleControl()
            {
                Text = Resources.IDS_KeyJoint_Cylindrical_Hub_AutoHubBoreLength,
            });
            dialogEvents.SubscribeToChanges(IsAutoKeywayHubLengthToggle);

            //Длина канавки под шпонку на отверстии
            LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Cylindrical_Shaft_BoreLength);
            LengthNumeric.AllowVariable = false;

            //Длина обработки канавки во втулке
            BoreLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Cylindrical_Tool_Length);
            BoreLengthNumeric.AllowVariable = false;
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input.Cylindrical;
            var commonParameters = handler.Input.CommonParameters;

            //Длина канавки под шпонку на отверстии
            if (IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked)
            {
                LengthNumeric.UpdateData(commonParameters.HubLength, handler.IsSaved);
            }
            else
            {
                LengthNumeric.UpdateData(commonParameters.AutoHubLength, false);
            }

            //Длина обработки шпоночной канавки инструментом
            BoreLengthNumeric.IsEnabled = input.Tool.IsKeywaysLengthManualInput;
            // Without manual input, the computed hub tool length is shown in millimetres and not
            // saved.
            if (input.Tool.IsKeywaysLengthManualInput)
            {
                BoreLengthNumeric.UpdateData(input.Tool.ToolHubKeywayLength, handler.IsSaved);
            }
            else
            {
                BoreLengthNumeric.UpdateData(new DoubleUnitParameter(input.HubKeyway.HubToolLength, StandardUnits.Length.Millimeter), false);
            }

            // A keyway built on the plugin's own entity forces the toggle off and locks it.
            // Otherwise the toggle is available only when a bore is created.
            if (handler.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
            {
                IsAutoKeywayHubLengthToggle.IsEnabled = false;
                IsAutoKeywayHubLengthToggle.CheckState = CheckState.Unchecked;
            }
            else
            {
                IsAutoKeywayHubLengthToggle.IsEnabled = handler.Input.CommonParameters.CreateBore;
            }

            LengthNumeric.IsEnabled = IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked;

            // In the locked case, the forced uncheck above is what gets stored on save, so
            // IsBoreSameAsHubLength becomes false.
            if (handler.IsSaved)
            {
                commonParameters.IsBoreSameAsHubLength = IsAutoKeywayHubLengthToggle.IsChecked.GetValueOrDefault();
            }
            else
            {
                using (IsAutoKeywayHubLengthToggle.SuppressEvents())
                {
                    IsAutoKeywayHubLengthToggle.IsChecked = commonParameters.IsBoreSameAsHubLength;
                }
            }
        }
    }
}
