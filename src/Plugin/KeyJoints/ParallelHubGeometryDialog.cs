using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог с геометрическими параметрами втулки призматической шпонки
    /// </summary>
    internal class ParallelHubGeometryDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Ширина шпоночного паза втулки
        /// </summary>
        public NumericInputControl WidthNumeric { get; }

        /// <summary>
        /// Высота шпоночного паза втулки
        /// </summary>
        public NumericInputControl HeightNumeric { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ParallelHubGeometryDialog()
        {
            // The hub keyway shows only width and height; this dialog has no length field.
            WidthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Width,
                StandardUnits.Length.Millimeter);
            HeightNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Height,
                StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Обновление отображаемой информации
        /// </summary>
        /// <param name="handler">Обработчик баталогии призматической шпонки для меню</param>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            // Reads the tolerance calculation of the handler's current parallel key, the same one
            // the key and shaft dialogs use.
            GeometryCalculationWithTolerances geometryCalculation =
                handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            ParallelKeyParameterTolerance parameters = handler.Input.ParallelKey.Tolerances.Parameters;

            // Hub keyway height and width are cast to double and rounded to the general precision
            // before display.
            HeightNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.HubKeywayHeight.GetCurrentValue(geometryCalculation)));
            WidthNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.HubKeywayWidth.GetCurrentValue(geometryCalculation)));
        }
    }
}
