/*
 * Shows the parallel key's width, height and length as read-only millimetre fields. The
 * constructor creates the three controls, and UpdateData fills them from the handler's tolerance
 * data; each call overwrites the shown values, so it has to run after construction.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог с геометрическими параметрами призматической шпонки
    /// </summary>
    internal class ParallelKeyGeometryDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Ширина шпонки
        /// </summary>
        public NumericInputControl WidthNumeric { get; }

        /// <summary>
        /// Высота шпонки
        /// </summary>
        public NumericInputControl HeightNumeric { get; }

        /// <summary>
        /// Длина шпонки
        /// </summary>
        public NumericInputControl LengthNumeric { get; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ParallelKeyGeometryDialog()
        {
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
            // All three parameters are evaluated against this one calculation object, so the
            // displayed width, height and length come from the same tolerance state.
            GeometryCalculationWithTolerances geometryCalculation =
                handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            ParallelKeyParameterTolerance parameters = handler.Input.ParallelKey.Tolerances.Parameters;

            // Each value is cast to double and rounded by the shared general precision before
            // display. The controls are independent, so setting height before width has no effect
            // on the result.
            HeightNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.KeyHeight.GetCurrentValue(geometryCalculation)));
            WidthNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.KeyWidth.GetCurrentValue(geometryCalculation)));
            LengthNumeric.SetValue(Utils.RoundByGeneralPrecision((double)parameters.KeyLength.GetCurrentValue(geometryCalculation)));
        }
    }
}
