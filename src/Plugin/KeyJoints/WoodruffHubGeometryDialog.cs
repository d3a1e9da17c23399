/*
 * Shows the width and height of the hub keyway for a Woodruff key as read-only millimetre fields.
 * UpdateData takes each value from the tolerance parameters according to the
 * geometry-with-tolerances setting, rounds it to the general precision and displays it. Nothing is
 * written back to the input.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Параметры размерах шпонки для втулки
    /// </summary>
    class WoodruffHubGeometryDialog : KeyJointAbstractDialog
    {
        public NumericInputControl WidthNumeric { get; }
        public NumericInputControl HeightNumeric { get; }

        public WoodruffHubGeometryDialog()
        {
            // Ширина в соединении
            WidthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Width, StandardUnits.Length.Millimeter);

            // Высота гнезда на детали
            HeightNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Height, StandardUnits.Length.Millimeter);
        }

        public void UpdateData(KeyJointDialogHandler handler)
        {
            var tolerance = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            var parameters = handler.Input.Woodruff.Tolerances.Parameters;
           
            HeightNumeric.SetValue(parameters.HubKeywayHeight.GetCurrentValue(tolerance).RoundByGeneralPrecision());
           
            WidthNumeric.SetValue(parameters.HubKeywayWidth.GetCurrentValue(tolerance).RoundByGeneralPrecision());
        }
    }
}
