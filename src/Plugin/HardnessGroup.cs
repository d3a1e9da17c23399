/*
 * Pairs a numeric input with a hardness-unit selector in one horizontal group, so that a hardness
 * value and its unit are loaded and read back together.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Mechanism;

namespace TFlex.Gears.Plugin
{
    class HardnessGroup : GroupControl
    {
        public NumericInputControl NumericControl { get; private set; }
        public TypeHardnessSelectControl SelectControl { get; private set; }

        public HardnessGroup()
        {
            LabelPosition = LabelPosition.CenterLeft;
            Orientation = GroupControlOrientation.Horizontal;

            NumericControl = Add(new NumericInputControl());
            SelectControl = Add(new TypeHardnessSelectControl());
        }

        internal void LoadData(DoubleParameter parameter, TypeHardnessUnit units)
        {
            // Both controls are set inside their suppression scopes, so loading stored data does
            // not raise change events from either control.
            using (NumericControl.SuppressEvents())
            using (SelectControl.SuppressEvents())
            {
                NumericControl.Value = parameter;
                SelectControl.SelectedEnum = units;
                // This runs after the value is assigned, so the up/down buttons reflect the loaded
                // value.
                NumericControl.CheckUpDownButtons();
            }
        }

        internal TypeHardnessUnit GetSelectedUnits()
        {
            return SelectControl.SelectedEnum;
        }
    }
}
