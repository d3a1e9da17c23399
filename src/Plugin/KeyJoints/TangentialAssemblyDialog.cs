/*
 * Assembly page for a tangential key joint, holding key length, shaft diameter, the angle between
 * keys, a severe-conditions switch, and custom key height and width. The numeric fields receive
 * handler.IsSaved through their own UpdateData. The angle select and the toggle are copied into
 * the input on a saved pass and loaded from it otherwise. Visibility follows the model: the custom
 * size fields appear only when keys are not created from a standard, and the switch appears only
 * for standard keys outside three excluded standards.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог окна для шпоночного соединения
    /// </summary>
    internal class TangentialAssemblyDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Контрол: Длина шпонки
        /// </summary>
        internal NumericInputControl LengthNumeric { get; }

        /// <summary>
        /// Контрол: Диаметр вала
        /// </summary>
        internal NumericInputControl ShaftDiameterNumeric { get; }

        /// <summary>
        /// Контрол: Угол между шпонками
        /// </summary>
        internal AngleBetweenTangentialkeysSelect KeysAngleSelect { get; }

        /// <summary>
        /// Контрол выбора чрезвычайных условий
        /// </summary>
        internal ToggleControl SevereConditionsToggle { get; }

        /// <summary>
        /// Переменная для контрола высоты шпонки
        /// </summary>
        internal NumericInputControl KeyHeightNumeric { get; }

        /// <summary>
        /// Переменная для контрола ширины шпонки
        /// </summary>
        internal NumericInputControl KeyWidthNumeric { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public TangentialAssemblyDialog(DialogEvents dialogEvents)
        {
            KeyHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyWidth);
            KeyWidthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness);

            LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Tangential_Assembly_Length);
            LengthNumeric.AllowVariable = false;

            ShaftDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Tangential_Assembly_ShaftDiameter);
            KeysAngleSelect = Parent.Add(new AngleBetweenTangentialkeysSelect());
            // Controls added with Parent.Add rather than AddNumeric are subscribed to dialogEvents
            // explicitly, here and for the toggle below.
            dialogEvents.SubscribeToChanges(KeysAngleSelect);

            SevereConditionsToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_KeyJoint_Tangential_Assembly_SevereConditions });
            dialogEvents.SubscribeToChanges(SevereConditionsToggle);
        }

        /// <summary>
        /// Обновляет данные для контролов
        /// </summary>
        /// <param name="handler">Обработчик диалога шпоночного соединения</param>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var tangentialInput = handler.Input.Tangential;
            // True only for KeyCreationType.Standard; every other creation type counts as custom
            // and shows the height and width fields at the end.
            var isSmthStandard = handler.Input.Tangential.Model.KeyCreationType == KeyCreationType.Standard;

            LengthNumeric.UpdateData(tangentialInput.Assembly.KeyLength, handler.IsSaved);
            ShaftDiameterNumeric.UpdateData(tangentialInput.Assembly.ShaftDiameter, handler.IsSaved);

            KeyHeightNumeric.UpdateData(tangentialInput.Assembly.CustomHeight, handler.IsSaved);
            KeyWidthNumeric.UpdateData(tangentialInput.Assembly.CustomWidth, handler.IsSaved);

            // On a saved pass the control values are written into the input; otherwise the stored
            // input is shown in the controls.
            if (handler.IsSaved)
            {
                tangentialInput.Assembly.AngleBetweenTangentialKeys = KeysAngleSelect.SelectedEnum;
                tangentialInput.Assembly.AreConditionsSevere = SevereConditionsToggle.IsChecked.GetValueOrDefault();
            }
            else
            {
                // The shaft diameter can be edited only when neither the shaft nor the hub uses a
                // native body; if either does, the field is locked. This is set only on load
                // passes, so a saved pass keeps the previous enabled state.
                ShaftDiameterNumeric.IsEnabled = !tangentialInput.ShaftKeyway.IsNativeShaftSelected && !tangentialInput.HubKeyway.IsNativeHubSelected;
                KeysAngleSelect.Load(tangentialInput.Assembly.AngleBetweenTangentialKeys);
                // Events are suppressed so that loading the stored value does not raise a change
                // the way user input would.
                using (SevereConditionsToggle.SuppressEvents())
                {
                    SevereConditionsToggle.IsChecked = tangentialInput.Assembly.AreConditionsSevere;
                }
            }

            // Example: a standard key under any standard other than DIN268, DIN271 or GOST24070
            // shows the toggle; GOST24070 or a custom key hides it, whatever its checked state.
            SevereConditionsToggle.IsVisible = ((tangentialInput.Model.StandardForTangentialKey != StandardForTangentialKey.DIN268 &&
                    tangentialInput.Model.StandardForTangentialKey != StandardForTangentialKey.DIN271 &&
                    tangentialInput.Model.StandardForTangentialKey != StandardForTangentialKey.GOST24070) &&
                    isSmthStandard);
            
            // Both custom size fields are hidden for standard keys and shown otherwise; their
            // values still went through UpdateData above in either case.
            if (isSmthStandard)
            {
                KeyHeightNumeric.IsVisible = false;
                KeyWidthNumeric.IsVisible = false;
                return;
            }

            KeyHeightNumeric.IsVisible = true;
            KeyWidthNumeric.IsVisible = true;
        }
    }
}
