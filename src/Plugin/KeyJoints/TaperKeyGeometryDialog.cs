/*
 * Shows the taper key's width, height and length as read-only millimetre fields, which UpdateData
 * refills from the tolerance parameters.
 */
using TFlex.Dialogs;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class TaperKeyGeometryDialog : KeyJointAbstractDialog
    {
        public NumericInputControl WidthNumeric { get; }

        public NumericInputControl HeightNumeric { get; }

        public NumericInputControl LengthNumeric { get; }

        public TaperKeyGeometryDialog()
        {
            // The fields are added in width, height, length order, which fixes their order on
            // screen.
            WidthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Width, StandardUnits.Length.Millimeter);
            HeightNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Height, StandardUnits.Length.Millimeter);
            LengthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Length, StandardUnits.Length.Millimeter);
        }

        public void UpdateData(KeyJointDialogHandler handler)
        {
            // Each value is the current value of a taper tolerance parameter, taken for the
            // ParallelKey geometry-with-tolerances data. Each is rounded to the general precision
            // before it is shown.
            var calculationData = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            var parameterTolerances = handler.Input.Taper.Tolerances.Parameters;

            HeightNumeric.SetValue(parameterTolerances.KeyHeight.GetCurrentValue(calculationData).RoundByGeneralPrecision());
            WidthNumeric.SetValue(parameterTolerances.KeyWidth.GetCurrentValue(calculationData).RoundByGeneralPrecision());
            LengthNumeric.SetValue(parameterTolerances.KeyLength.GetCurrentValue(calculationData).RoundByGeneralPrecision());
        }
    }
}
