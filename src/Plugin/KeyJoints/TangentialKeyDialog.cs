/*
 * Key page for a tangential key joint, holding the key slope and the key edge chamfer. The slope
 * is entered as the value after a fixed "1 :" text, and both sit in a one-row grid. Updates follow
 * the same scheme as the hub and shaft pages: standard keys edit the chamfer in a slider group
 * bounded by the key's minimum and maximum, and custom keys use a plain numeric field. The slider
 * lock state is then saved to IsSliderVisible or loaded from it.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог окна шпонки под тангенциальне шпонки
    /// </summary>
    internal class TangentialKeyDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Сетка для контрорла: Уклон шпонки
        /// </summary>
        internal GridControl KeySlopeGrid { get; }

        /// <summary>
        /// Контрол: Уклон шпонки
        /// </summary>
        internal NumericInputControl KeySlopeNumeric { get; }

        /// <summary>
        /// Статический текст контрола (1 :)
        /// </summary>
        internal StaticTextControl SlopeText { get; }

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
        internal TangentialKeyDialog(DialogEvents dialogEvents)
        {
            // Two columns in one row: the "1 :" text goes in column 0, sized to its content by
            // SetAutoWidth(0), and the slope value goes in column 1.
            KeySlopeGrid = Parent.Add(new GridControl { ColumnCount = 2, RowCount = 1, LabelPosition = LabelPosition.Left, Label = Resources.IDS_KeyJoint_Taper_Key_KeySlope });
            KeySlopeNumeric = Parent.Add(new NumericInputControl { HasUpDown = true });
            KeySlopeNumeric.AllowVariable = false;
            dialogEvents.SubscribeToChanges(KeySlopeNumeric, false);
            SlopeText = Parent.Add(new StaticTextControl { Label = "1  :" });
            // The text and the numeric are first added to Parent and then placed into the grid
            // cells.
            KeySlopeGrid.SetControl(0, 0, SlopeText);
            KeySlopeGrid.SetControl(0, 1, KeySlopeNumeric);
            KeySlopeGrid.SetAutoWidth(0);
            EdgeRemovalGroup = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
        }

        /// <summary>
        /// Обновлят данные для контролов
        /// </summary>
        /// <param name="handler">Обработчик диалога шпоночного соединения</param>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var tangentialInput = handler.Input.Tangential;
            var isSmthStandard = handler.Input.Tangential.Model.KeyCreationType == KeyCreationType.Standard;

            // The slope is passed through for standard and custom keys alike.
            KeySlopeNumeric.UpdateData(tangentialInput.Key.KeySlopeValue, handler.IsSaved);

            // Both chamfer controls show Key.EdgeRemovalValue, and only one of them is visible at
            // a time.
            if (isSmthStandard)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGroup.SetGroupVisibility(true);
                // The slider bounds are the key's stored minimum and maximum chamfer.
                EdgeRemovalGroup.UpdateData(
                    isSaved: handler.IsSaved,
                    parameter: tangentialInput.Key.EdgeRemovalValue,
                    range: new Range(tangentialInput.Key.MinEdgeRemovalValue,
                        tangentialInput.Key.MaxEdgeRemovalValue));
                // The hidden plain field is only loaded and never saved, so for standard keys the
                // slider group alone receives handler.IsSaved for this value.
                if (!handler.IsSaved)
                {
                    EdgeRemovalCustomValue.UpdateData(tangentialInput.Key.EdgeRemovalValue, false);
                }
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGroup.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(tangentialInput.Key.EdgeRemovalValue, handler.IsSaved);
            }

            // Saved pass: an Unchecked lock stores IsSliderVisible as true, and any other lock
            // state stores false.
            if (handler.IsSaved)
            {
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    tangentialInput.Key.IsSliderVisible = EdgeRemovalGroup.ParameterValueNumeric.LockState ==
                                                                 CheckState.Unchecked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }
            else
            {
                // Load pass, the reverse mapping. Example: a stored true loads as Unchecked and
                // saves back as true, so a load followed by a save leaves the flag unchanged.
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    EdgeRemovalGroup.ParameterValueNumeric.LockState = tangentialInput.Key.IsSliderVisible
                                                                           ? CheckState.Unchecked
                                                                           : CheckState.Checked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }
        }
    }
}
