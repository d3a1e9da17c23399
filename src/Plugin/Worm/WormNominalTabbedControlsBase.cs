/*
 * Base for nominal panels that spread read-only outputs over up to three tabs: common, worm and
 * wheel. AddNumeric routes each field to a group by ColumnPosition. FinishUiSetup then adds only
 * the non-empty groups as tabs, in common, worm, wheel order, so fields added after it sit in
 * groups that may never get a tab. The Set overloads round values to general precision and write
 * them with events suppressed.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Worm
{
    internal abstract class WormNominalTabbedControlsBase : IWormDialog
    {
        internal TabControl TabControl { get; }
        private GroupControl CommonTab { get; }
        private GroupControl WormTab { get; }
        private GroupControl WheelTab { get; }

        protected WormNominalTabbedControlsBase()
        {
            TabControl = new TabControl();
            CommonTab = new GroupControl { Label = Resources.IDS_WormGearing_Nominal_Common };
            WormTab = new GroupControl { Label = Resources.IDS_WormGearing_Worm };
            WheelTab = new GroupControl { Label = Resources.IDS_WormGearing_Wheel };
        }

        public abstract void UpdateData(WormDialogHandler dialogHandler);

        public BaseControl GetParent()
        {
            return TabControl;
        }

        /// <summary>
        /// An empty group gets no tab; a panel with only common values shows just one tab.
        /// </summary>
        protected void FinishUiSetup()
        {
            if (CommonTab.Children.Any())
            {
                TabControl.Tabs.Add(new Tab { Control = CommonTab });
            }

            if (WormTab.Children.Any())
            {
                TabControl.Tabs.Add(new Tab { Control = WormTab });
            }

            if (WheelTab.Children.Any())
            {
                TabControl.Tabs.Add(new Tab { Control = WheelTab });
            }
        }


        /// <summary>
        /// Rounds the value, writes it in the given unit and sets validity from the control's own
        /// range, all with events suppressed so programmatic updates raise no change notifications.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue, Unit unit)
        {
            using (control.SuppressEvents())
            {
                control.SetValue(defaultValue.RoundByGeneralPrecision(), null, unit);
                control.IsValid = control.IsValueInRange;
            }
        }

        /// <summary>
        /// Replaces the control-range validity set by the call above with the parameter's own range
        /// check.
        /// </summary>
        protected void Set(NumericInputControl control, StandardizedParameter parameter)
        {
            Set(control, parameter.Value, control.Unit);
            control.IsValid = parameter.IsInRange();
        }


        protected NumericInputControl AddNumeric(Constants.ParameterNameInfo info, ColumnPosition position = ColumnPosition.BothColumns, string customUnits = "")
        {
            // With Symbol "m" and customUnits "mm" the label is "m, mm"; with empty units it is
            // just "m". The full name goes to the hint.
            var fullLabel = string.IsNullOrEmpty(customUnits) ? info.Symbol : $"{info.Symbol}, {customUnits}";
            GroupControl group;
            switch (position)
            {
                case ColumnPosition.BothColumns:
                    group = CommonTab;
                    break;
                case ColumnPosition.First:
                    group = WormTab;
                    break;
                case ColumnPosition.Second:
                    group = WheelTab;
                    break;
                default:
                    // Any value outside the three known positions throws.
                    throw new ArgumentOutOfRangeException(nameof(position), position, null);
            }

            var control = group.Add(new NumericInputControl
            {
                Label      = fullLabel,
                HintText = info.Name,
                IsReadOnly = true,
            });
            // A default of 0 is seeded only when the parameter defines a unit.
            if (info.Unit != null)
            {
                control.SetDefault(0, info.Unit);
            }
            return control;
        }

        /// <summary>
        /// Uses whatever unit the control already has.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue)
        {
            Set(control, defaultValue, control.Unit);
        }
    }
}
