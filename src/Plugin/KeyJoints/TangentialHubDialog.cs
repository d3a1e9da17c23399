/*
 * Hub page for a tangential key joint, covering whether the hub length follows the bore, the hub
 * length itself and the edge chamfer of the hub keyway. For standard keys the chamfer is edited in
 * a slider group bounded by the stored minimum and maximum, with the plain field hidden but
 * loaded; for custom keys only the plain field is shown. The length field then shows HubLength or
 * AutoHubLength, depending on the toggle. The toggle's availability depends on where the keyway is
 * created and on CreateBore, and a final step saves or loads the toggle and the slider lock.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог окна ступицы для тангенциальной шпонки
    /// </summary>
    internal class TangentialHubDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Контрол: Длина ступицы равна длине переходного отверстия
        /// </summary>
        public ToggleControl IsAutoKeywayHubLengthToggle { get; }

        /// <summary>
        /// Контрол: Длина ступицы
        /// </summary>
        public NumericInputControl LengthNumeric { get; }

        /// <summary>
        /// Слайдер для контрола: Скос кромки
        /// </summary>
        internal SliderNumericGroup EdgeRemovalGroup { get; }

        /// <summary>
        /// Номер для контрола: Скос кромки
        /// </summary>
        public NumericInputControl EdgeRemovalCustomValue { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        internal TangentialHubDialog(DialogEvents dialogEvents)
        {
            IsAutoKeywayHubLengthToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Hub_AutoHubLength
            });
            dialogEvents.SubscribeToChanges(IsAutoKeywayHubLengthToggle);

            LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_Length);
            LengthNumeric.AllowVariable = false;

            EdgeRemovalGroup = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
        }

        /// <summary>
        /// Обновляет данные для контролов
        /// </summary>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var tangentialInput = handler.Input.Tangential;
            var commonParameters = handler.Input.CommonParameters;

            var isSmthStandard = handler.Input.Tangential.Model.KeyCreationType == KeyCreationType.Standard;

            // Both chamfer controls show the same HubKeywayEdgeRemovalValue, and only one of them
            // is visible at a time.
            if (isSmthStandard)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGroup.SetGroupVisibility(true);
                // The slider bounds come from the stored minimum and maximum for the hub chamfer.
                EdgeRemovalGroup.UpdateData(
                    isSaved: handler.IsSaved,
                    parameter: tangentialInput.HubKeyway.HubKeywayEdgeRemovalValue,
                    range: new Range(tangentialInput.HubKeyway.MinHubKeywayEdgeRemovalValue,
                        tangentialInput.HubKeyway.MaxHubKeywayEdgeRemovalValue));
                // Passing false keeps the hidden plain field from saving, so for standard keys
                // only the slider group receives handler.IsSaved for this value.
                if (!handler.IsSaved)
                {
                    EdgeRemovalCustomValue.UpdateData(tangentialInput.HubKeyway.HubKeywayEdgeRemovalValue, false);
                }
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGroup.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(tangentialInput.HubKeyway.HubKeywayEdgeRemovalValue, handler.IsSaved);
            }

            // The toggle is read before it is reloaded below, so on a load pass this branch
            // follows its state from the previous pass. When unchecked, HubLength is edited;
            // otherwise AutoHubLength is only shown.
            if (IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked)
            {
                LengthNumeric.UpdateData(commonParameters.HubLength, handler.IsSaved);
            }
            else
            {
                LengthNumeric.UpdateData(commonParameters.AutoHubLength, false);
            }

            // The field is editable only while the toggle is unchecked.
            LengthNumeric.IsEnabled = IsAutoKeywayHubLengthToggle.CheckState != CheckState.Checked;

            // When the hub keyway is made on the plugin's own entity, the toggle is forced off and
            // locked; otherwise it can be used only when CreateBore is set, and it keeps its
            // checked state.
            if (handler.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
            {
                IsAutoKeywayHubLengthToggle.IsEnabled = false;
                // This runs after the length field was updated, so the length branch above sees
                // the forced state only on the next pass; a saved pass below stores the forced
                // state.
                IsAutoKeywayHubLengthToggle.CheckState = CheckState.Unchecked;
            }
            else
            {
                IsAutoKeywayHubLengthToggle.IsEnabled = handler.Input.CommonParameters.CreateBore;                
            }

            // Saved pass: the toggle state and the slider lock are copied into the input, with an
            // Unchecked lock meaning the slider is visible. The value field's events are
            // suppressed while the slider visibility is switched.
            if (handler.IsSaved)
            {
                commonParameters.IsBoreSameAsHubLength = IsAutoKeywayHubLengthToggle.IsChecked.GetValueOrDefault();
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    tangentialInput.HubKeyway.IsHubSliderVisible = EdgeRemovalGroup.ParameterValueNumeric.LockState ==
                                                                 CheckState.Unchecked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }
            else
            {
                // Load pass: the toggle takes IsBoreSameAsHubLength without raising a change. The
                // lock is rebuilt from IsHubSliderVisible, with visible giving Unchecked and
                // hidden giving Checked, which reverses the save mapping above.
                using (IsAutoKeywayHubLengthToggle.SuppressEvents())
                {
                    IsAutoKeywayHubLengthToggle.IsChecked = commonParameters.IsBoreSameAsHubLength;
                }
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    EdgeRemovalGroup.ParameterValueNumeric.LockState = tangentialInput.HubKeyway.IsHubSliderVisible
                                                                           ? CheckState.Unchecked
                                                                           : CheckState.Checked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }
        }
    }
}
