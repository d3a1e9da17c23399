/*
 * Holds the shaft tab, which has a single field for the shaft keyway tool length. When the tool
 * tab enables manual keyway lengths, the field is editable and saves to and loads from
 * ToolShaftKeywayLength. Otherwise it is disabled and shows the computed ShaftToolLength in
 * millimetres, never writing it back.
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
    class CylindricalShaftDialog : KeyJointAbstractDialog
    {
        public NumericInputControl BoreLengthNumeric { get; }

        internal CylindricalShaftDialog(DialogEvents dialogEvents)
        {
            //Длина обработки канавки на валу
            BoreLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Cylindrical_Tool_Length);
            BoreLengthNumeric.AllowVariable = false;
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input.Cylindrical;
            var commonParameters = handler.Input.CommonParameters;
            
            //Длина обработки шпоночной канавки инструментом
            BoreLengthNumeric.IsEnabled = input.Tool.IsKeywaysLengthManualInput;
            if (input.Tool.IsKeywaysLengthManualInput)
            {
                BoreLengthNumeric.UpdateData(input.Tool.ToolShaftKeywayLength, handler.IsSaved);
            }
            else
            {               
                // The computed length is wrapped in a new millimetre parameter only for display,
                // so nothing typed here reaches the input.
                BoreLengthNumeric.UpdateData(new DoubleUnitParameter(input.ShaftKeyway.ShaftToolLength, StandardUnits.Length.Millimeter), false);                              
            }
        }
    }
}
