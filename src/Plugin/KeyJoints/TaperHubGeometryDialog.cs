/*
 * Shows the hub keyway height and width of a taper key as read-only millimetre fields, which
 * UpdateData fills.
 */
using TFlex.Dialogs;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class TaperHubGeometryDialog : KeyJointAbstractDialog
    {
        public NumericInputControl WidthNumeric { get; }

        public NumericInputControl HeightNumeric { get; }

        public TaperHubGeometryDialog()
        {
            WidthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Width, StandardUnits.Length.Millimeter);
            HeightNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Height, StandardUnits.Length.Millimeter);
        }

        public void UpdateData(KeyJointDialogHandler handler)
        {
            // Each value is the current value of a taper tolerance parameter, taken for the
            // ParallelKey geometry-with-tolerances data. It is rounded to the general precision
            // before display.
            var calculationData = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            var parameterTolerances = handler.Input.Taper.Tolerances.Parameters;

            HeightNumeric.SetValue(parameterTolerances.HubKeywayHeight.GetCurrentValue(calculationData).RoundByGeneralPrecision());
            WidthNumeric.SetValue(parameterTolerances.HubKeywayWidth.GetCurrentValue(calculationData).RoundByGeneralPrecision());
        }
    }
}
