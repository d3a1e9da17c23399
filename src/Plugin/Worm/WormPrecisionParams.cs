/*
 * Builds the precision tab of the worm dialog and moves its values between the tab's controls and
 * the handler's precision input. The constructor adds every control to the shared Parent group in
 * the order written and registers each one with the DialogEvents it is given, so any edit on the
 * tab is reported through that one object. Counts are built by AddCount as whole-number spinners.
 * Tolerances and spline degrees are built by AddNumeric and accept variables. UpdateData reads the
 * handler's IsSaved flag once and moves every value in that single direction, either control to
 * input or input to control.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Precision tab of the worm dialog: number of wheel sections, point counts of the involute
    /// and trochoid parts of each flank, loft and sweep tolerances and spline degrees.
    /// </summary>
    internal class WormPrecisionParams
    {
        /// <summary>
        /// Holds every control of the tab, in the order the constructor adds them, so the order of
        /// the calls below is the order of the rows.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();

        internal NumericInputControl GearSectionCount { get; }
        internal NumericInputControl WormLeftEvolventPointCount { get; }
        internal NumericInputControl WormRightEvolventPointCount { get; }
        internal NumericInputControl WheelLeftEvolventPointCount { get; }
        internal NumericInputControl WheelRightEvolventPointCount { get; }
        internal NumericInputControl WheelLeftThrohoidPointCount { get; }
        internal NumericInputControl RightWheelThrohoidPointCount { get; }
        internal NumericInputControl LoftPrecision { get; }
        internal NumericInputControl SweepPrecision { get; }
        internal NumericInputControl WormProfileSplineDegree { get; }
        internal NumericInputControl WheelProfileSplineDegree { get; }

        /// <summary>
        /// The DialogEvents passed in receives the change events of all eleven controls, seven
        /// counts, two tolerances and two degrees, so one subscriber sees every edit on the tab.
        /// </summary>
        public WormPrecisionParams(DialogEvents dialogEvents)
        {
            // Sections and points are whole numbers; at least two points are needed for a curve.
            GearSectionCount = AddCount(dialogEvents, Resources.IDS_WormGearing_Precision_GearSectionCount, 3);
            WormLeftEvolventPointCount = AddCount(dialogEvents, Resources.IDS_WormGearing_Precision_WormLeftEvolvent, 2);
            WormRightEvolventPointCount = AddCount(dialogEvents, Resources.IDS_WormGearing_Precision_WormRightEvolvent, 2);
            WheelLeftEvolventPointCount = AddCount(dialogEvents, Resources.IDS_WormGearing_Precision_WheelLeftEvolvent, 2);
            WheelRightEvolventPointCount = AddCount(dialogEvents, Resources.IDS_WormGearing_Precision_WheelRightEvolvent, 2);
            WheelLeftThrohoidPointCount = AddCount(dialogEvents, Resources.IDS_WormGearing_Precision_LeftWheelThrohoid, 2);
            RightWheelThrohoidPointCount = AddCount(dialogEvents, Resources.IDS_WormGearing_Precision_RightWheelThrohoid, 2);

            // The lower bound of 1e-12 keeps zero and negative tolerances out of range, while the
            // upper bound is the largest real value the range type allows.
            LoftPrecision = AddNumeric(dialogEvents, Resources.IDS_WormGearing_Precision_LoftPrecision, new Range(1e-12, Range.AnyRealValue.Max));
            SweepPrecision = AddNumeric(dialogEvents, Resources.IDS_WormGearing_Precision_SweepPrecision, new Range(1e-12, Range.AnyRealValue.Max));

            // Spline degrees start at 3, as for the bevel gears.
            WormProfileSplineDegree = AddNumeric(dialogEvents, Resources.IDS_WormGearing_Precision_WormProfileDegree, new Range(3, Range.AnyRealValue.Max));
            // AddNumeric does not make a control integral, so the degree is switched to whole
            // numbers after it is created; unlike the counts, it has no up/down buttons and still
            // accepts a variable.
            WormProfileSplineDegree.IsIntegral = true;
            WheelProfileSplineDegree = AddNumeric(dialogEvents, Resources.IDS_WormGearing_Precision_WheelProfileDegree, new Range(3, Range.AnyRealValue.Max));
            WheelProfileSplineDegree.IsIntegral = true;
        }

        /// <summary>
        /// Makes a whole-number spinner whose range starts at the given minimum. For example, with
        /// a minimum of 3 the section count can be 3, 4, 5 and so on, while 2 is out of range.
        /// Variables are not enabled for these controls.
        /// </summary>
        private NumericInputControl AddCount(DialogEvents dialogEvents, string label, int minimum)
        {
            var control = Parent.Add(new NumericInputControl
            {
                Label = label,
                IsIntegral = true,
                HasUpDown = true,
                Range = new Range(minimum, Range.AnyRealValue.Max)
            });
            dialogEvents.SubscribeToChanges(control);
            return control;
        }

        /// <summary>
        /// Makes a real-valued input that accepts a variable, limits it to the given range and
        /// registers it with dialogEvents before returning it.
        /// </summary>
        private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, Range range)
        {
            var control = Parent.Add(new NumericInputControl
            {
                Label = label,
                AllowVariable = true,
                Range = range
            });
            dialogEvents.SubscribeToChanges(control);
            return control;
        }

        /// <summary>
        /// When the handler is saving, the controls are written into the precision input;
        /// otherwise the input is shown in the controls.
        /// </summary>
        internal void UpdateData(WormDialogHandler dialogHandler)
        {
            // The precision input is fetched once; every assignment below writes back into this
            // same object.
            var input = dialogHandler.Input.PrecisionInput;
            bool save = dialogHandler.IsSaved;

            // Counts pass through UpdateCount because the input stores them as int, and its result
            // is assigned back in both directions; when loading, the stored number is returned and
            // written back unchanged.
            input.GearSectionCount = UpdateCount(GearSectionCount, input.GearSectionCount, save);
            input.WormLeftEvolventPointCount = UpdateCount(WormLeftEvolventPointCount, input.WormLeftEvolventPointCount, save);
            input.WormRightEvolventPointCount = UpdateCount(WormRightEvolventPointCount, input.WormRightEvolventPointCount, save);
            input.WheelLeftEvolventPointCount = UpdateCount(WheelLeftEvolventPointCount, input.WheelLeftEvolventPointCount, save);
            input.WheelRightEvolventPointCount = UpdateCount(WheelRightEvolventPointCount, input.WheelRightEvolventPointCount, save);
            input.WheelLeftThrohoidPointCount = UpdateCount(WheelLeftThrohoidPointCount, input.WheelLeftThrohoidPointCount, save);
            input.RightWheelThrohoidPointCount = UpdateCount(RightWheelThrohoidPointCount, input.RightWheelThrohoidPointCount, save);

            // These four values go through the control's own UpdateData with the same save flag,
            // so no rounding is applied to them here.
            LoftPrecision.UpdateData(input.LoftPrecision, save);
            SweepPrecision.UpdateData(input.SweepPrecision, save);
            WormProfileSplineDegree.UpdateData(input.WormProfileSplineDegree, save);
            WheelProfileSplineDegree.UpdateData(input.WheelProfileSplineDegree, save);
        }

        /// <summary>
        /// Returns the count to store: the control's value, rounded, when saving; otherwise the
        /// stored count, which is shown in the control.
        /// </summary>
        private static int UpdateCount(NumericInputControl control, int value, bool save)
        {
            // Math.Round rounds halves to even by default, so 4.5 becomes 4 and 5.5 becomes 6
            // before the cast to int; a whole value such as 7 passes through unchanged.
            if (save)
                return (int)Math.Round(control.Value);

            // The value is set while the control's events are suppressed, and the using block ends
            // that scope even if the assignment throws.
            using (control.SuppressEvents())
            {
                control.Value = value;
            }
            return value;
        }
    }
}
