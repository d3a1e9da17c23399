/*
 * Lays out a table row of pinion and gear numeric values. NumericCustomUnits pairs a lockable
 * numeric field with a static unit label in a one-row, two-column grid.
 * NumericPairCustomUnitsGroup combines a caption with one such unit for each wheel.
 * SetDefaultValue pushes AccuracyDataObj values into both fields, and UpdateVisibility hides a
 * side according to edit mode and build type.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    internal class NumericCustomUnits
    {
        public GridControl Group { get; private set; }
        public NumericInputControl Numeric { get; private set; }
        public StaticTextControl UnitLabel { get; private set; }
        //==============================================================

        public bool IsReadonly
        {
            set
            {
                // Only IsReadOnly follows the value. The lock mode, behaviour and checked state
                // are set to the same constants as the constructor, so assigning false still
                // leaves the lock checked.
                Numeric.IsReadOnly = value;
                Numeric.LockMode = ToolVisibility.NoChanges;
                Numeric.LockBehavior = ControlLockBehavior.ViaContextMenu;
                Numeric.LockState = CheckState.Checked;
            }
        }
        public bool IsVisible
        {
            set
            {
                Numeric.IsVisible = value;
                UnitLabel.IsVisible = value;
            }
        }
        //==============================================================

        public NumericCustomUnits(string units)
        {
            Numeric = new NumericInputControl
            {
                LockMode = ToolVisibility.NoChanges,
                LockBehavior = ControlLockBehavior.ViaContextMenu,
                LockState = CheckState.Checked,
            };

            Group = new GridControl { RowCount = 1, ColumnCount = 2 };
            Group.SetControl(0, 0, Numeric);

            UnitLabel = new StaticTextControl { Text = units };
            Group.SetControl(0, 1, UnitLabel);

            // Column 1, the unit label, is given automatic width.
            Group.SetAutoWidth(1);
        }
        //----------------------------------------------------------


        internal void SetDefaultValue(double defaultValue)
        {
            using (Numeric.SuppressEvents())
            {
                // The value is rounded to three decimals, so 12.34567 is stored as 12.346. IsValid
                // is then set from whether that rounded value lies in the field's range.
                Numeric.SetValue(System.Math.Round(defaultValue, 3));
                Numeric.IsValid = Numeric.IsValueInRange;
            }
        }
    }
    internal class NumericPairCustomUnitsGroup : ITableRowElement
    {
        public StaticTextControl Label { get; }
        public NumericCustomUnits Pinion { get; }
        public NumericCustomUnits Gear { get; }
        //==============================================================


        public bool IsReadonly
        {
            set
            {
                Label.IsReadOnly = value;
                Pinion.IsReadonly = value;
                Gear.IsReadonly = value;
            }
        }
        //==============================================================

        public NumericPairCustomUnitsGroup(string label, string hint)
            : this(label, hint, Properties.Resources.IDS_MicrometerSymbol) { }
        /// <summary>
        /// Both wheels get the same unit text. The two-argument constructor supplies the micrometre
        /// symbol.
        /// </summary>
        public NumericPairCustomUnitsGroup(string label, string hint, string units)
        {
            Label = new StaticTextControl { Text = label, HintText = hint };
            Pinion = new NumericCustomUnits(units);
            Gear = new NumericCustomUnits(units);
        }
        //----------------------------------------------------------


        internal void SetDefaultValue(AccuracyDataObj pinion, AccuracyDataObj gear)
        {
            Pinion.SetDefaultValue(pinion.Value);
            Gear.SetDefaultValue(gear.Value);
        }
        public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
        {
            // In Full mode both sides are visible. Otherwise a Gear build type hides only the
            // pinion field, a Pinion build type hides only the gear field, and any other build
            // type keeps both.
            Pinion.IsVisible = mode == GearEditMode.Full || buildType != BuildType3D.Gear;
            Gear.IsVisible = mode == GearEditMode.Full || buildType != BuildType3D.Pinion;
        }
    }
}
