using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог с геометрическими параметрами вала призматической шпонки
    /// </summary>
    internal class ParallelShaftGeometryDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Ширина шпоночного паза вала
        /// </summary>
        public NumericInputControl WidthNumeric { get; }

        /// <summary>
        /// Высота шпоночного паза вала
        /// </summary>
        public NumericInputControl HeightNumeric { get; }

        /// <summary>
        /// Длина шпоночного паза вала
        /// </summary>
        public NumericInputControl LengthNumeric { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ParallelShaftGeometryDialog()
        {
            // Shaft keyway fields repeat the key dialog layout: width, height and length in
            // millimetres, all read-only.
            WidthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Width,
                StandardUnits.Length.Millimeter);
            HeightNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Height,
                StandardUnits.Length.Millimeter);
            LengthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Length,
                StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Обновление отображаемой информации
        /// </summary>
        /// <param name="handler">Обработчик баталогии призматической шпонки для меню</param>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            // Reads the same tolerance calculation as the key dialog, so both dialogs show sizes
            // from one calculation of the current parallel key.
            GeometryCalculationWithTolerances geometryCalculation =
                handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            ParallelKeyParameterTolerance parameters = handler.Input.ParallelKey.Tolerances.Parameters;

            // Shaft keyway sizes go through the same double cast and general-precision rounding as
            // the key sizes, so the two dialogs round alike.
            HeightNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.ShaftKeywayHeight.GetCurrentValue(geometryCalculation)));
            WidthNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.ShaftKeywayWidth.GetCurrentValue(geometryCalculation)));
            LengthNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.ShaftKeywayLength.GetCurrentValue(geometryCalculation)));
        }
    }
}
