/*
 * Tool page for a tangential keyway, holding the tangential tool type select plus the cutter
 * diameter and height. The general keyway tool select is added and subscribed, but every update
 * hides it. An update passes the numeric values through UpdateData and saves or loads the tool
 * type. It then shows the diameter only for a face cutter and the height only for an end mill
 * cutter.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог окна инструмента для тангенциальной шпонки
    /// </summary>
    internal class TangentialToolDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Контрол выбора типа шпоночного инструмента
        /// </summary>
        internal KeywayToolTypeSelect KeywayToolTypeSelect { get; }

        /// <summary>
        /// Контрол выбора типа инструмента шпоночных канавок
        /// </summary>
        internal TangentialKeywayToolTypeSelect TangentialKeywayToolTypeSelect { get; }

        /// <summary>
        /// Диаметр режущего инструмента
        /// </summary>
        internal NumericInputControl CutterToolDiameterNumeric { get; }

        /// <summary>
        /// Высота режущая инструмента
        /// </summary>
        internal NumericInputControl CutterToolHeightNumeric { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        internal TangentialToolDialog(DialogEvents dialogEvents)
        {
            KeywayToolTypeSelect = Parent.Add(new KeywayToolTypeSelect());
            // Both selects are added with Parent.Add, so each is subscribed to dialogEvents
            // explicitly.
            dialogEvents.SubscribeToChanges(KeywayToolTypeSelect);

            TangentialKeywayToolTypeSelect = Parent.Add(new TangentialKeywayToolTypeSelect());
            dialogEvents.SubscribeToChanges(TangentialKeywayToolTypeSelect);

            CutterToolDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Tangential_Tool_CutterToolDiameter);
            CutterToolDiameterNumeric.AllowVariable = false;

            CutterToolHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Tangential_Tool_CutterToolHeight);
            CutterToolHeightNumeric.AllowVariable = false;
        }

        /// <summary>
        /// Обновляет данные для контролов
        /// </summary>
        /// <param name="handler">Обработчик диалога шпоночного соединения</param>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var tangentialInput = handler.Input.Tangential;

            CutterToolDiameterNumeric.UpdateData(tangentialInput.Tool.CutterToolDiameter, handler.IsSaved);
            CutterToolHeightNumeric.UpdateData(tangentialInput.Tool.CutterToolHeight, handler.IsSaved);

            // Visibility is reset on each pass; the diameter is made visible here and may be
            // hidden again below.
            KeywayToolTypeSelect.IsVisible = false;
            TangentialKeywayToolTypeSelect.IsVisible = true;
            CutterToolDiameterNumeric.IsVisible = true;

            // The tool type is written before the visibility checks, so on a saved pass those
            // checks use the type just chosen in the select.
            if (handler.IsSaved)
            {
                tangentialInput.Tool.TangentialKeywayToolType = TangentialKeywayToolTypeSelect.SelectedEnum;
            }
            else
            {
                TangentialKeywayToolTypeSelect.Load(tangentialInput.Tool.TangentialKeywayToolType);
            }

            // Example: FaceCutter shows the diameter and hides the height, EndmillCutter does the
            // reverse, and any other type hides both.
            CutterToolDiameterNumeric.IsVisible =
                tangentialInput.Tool.TangentialKeywayToolType == TangentialKeywayToolType.FaceCutter;

            CutterToolHeightNumeric.IsVisible =
                tangentialInput.Tool.TangentialKeywayToolType == TangentialKeywayToolType.EndmillCutter;
        }
    }
}
