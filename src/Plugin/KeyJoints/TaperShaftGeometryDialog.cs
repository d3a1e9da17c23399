/*
 * Shows the shaft keyway width, height and length of a taper key as read-only millimetre fields,
 * which UpdateData refills.
 */
using TFlex.Dialogs;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class TaperShaftGeometryDialog : KeyJointAbstractDialog
    {
        public NumericInputControl WidthNumeric { get; }

        public NumericInputControl HeightNumeric { get; }

        public NumericInputControl LengthNumeric { get; }

        public TaperShaftGeometryDialog()
        {
            // Unlike the hub tab, the shaft keyway tab also shows a length.
            WidthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Width, StandardUnits.Length.Millimeter);
            HeightNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Height, StandardUnits.Length.Millimeter);
            LengthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Length, StandardUnits.Length.Millimeter);
        }

        public void UpdateData(KeyJointDialogHandler handler)
        {
            // The values come from the same source as the key and hub geometry tabs. They are
            // taper tolerance parameters evaluated against the ParallelKey
            // geometry-with-tolerances data, then rounded to the general precision.
            var calculationData = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            var parameterTolerances = handler.Input.Taper.Tolerances.Parameters;

            HeightNumeric.SetValue(parameterTolerances.ShaftKeywayHeight.GetCurrentValue(calculationData).RoundByGeneralPrecision());
            WidthNumeric.SetValue(parameterTolerances.ShaftKeywayWidth.GetCurrentValue(calculationData).RoundByGeneralPrecision());
            LengthNumeric.SetValue(parameterTolerances.ShaftKeywayLength.GetCurrentValue(calculationData).RoundByGeneralPrecision());
        }
    }
}
