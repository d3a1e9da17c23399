/*
 * Base for read-only nominal panels laid out in the two-column worm/wheel grid inherited from
 * BaseCoefficientControls. Fields are created through AddNumeric or AddPairReadonly as
 * non-editable inputs with hidden lock buttons. Subclasses fill them in UpdateData, and GetParent
 * hands the grid to the tab host.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    internal abstract class WormNominalControlsBase : BaseCoefficientControls, IWormDialog
    {
        protected WormNominalControlsBase() : base(Resources.IDS_WormGearing_Worm, Resources.IDS_WormGearing_Wheel)
        {
        }

        public BaseControl GetParent()
        {
            return CoeffGrid;
        }

        public abstract void UpdateData(WormDialogHandler dialogHandler);

        protected NumericInputControl AddNumeric(Constants.ParameterNameInfo info, ColumnPosition columnPosition = ColumnPosition.BothColumns, string customUnits = "")
        {
            // A read-only field takes no variable.
            var control = AddSingleParameter(info, isReadonly: true, allowVariable: false, customUnits, columnPosition);
            control.LockMode = ToolVisibility.NotVisible;
            return control;
        }

        protected NumericControlPair AddPairReadonly(Constants.ParameterNameInfo info)
        {
            // The pair is created read-only and without variables, and both sides' lock buttons
            // are hidden.
            var pair = AddPair(info, true, false);
            pair.Pinion.LockMode = ToolVisibility.NotVisible;
            pair.Gear.LockMode = ToolVisibility.NotVisible;
            return pair;
        }

        /// <summary>
        /// Writes the standardized value in the control's current unit, then sets validity from the
        /// parameter's own range check.
        /// </summary>
        protected void Set(NumericInputControl control, StandardizedParameter parameter)
        {
            Set(control, parameter.Value, control.Unit);
            control.IsValid = parameter.IsInRange();
        }
    }
}
