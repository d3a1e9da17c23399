using TFlex.Dialogs;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// A tab of the worm accuracy windows: one column of results, each row showing the computed
    /// value until the user unlocks it and enters an own value. Edits are reported through the
    /// window's dialog events.
    /// </summary>
    internal abstract class WormAccuracyTabBase : BaseCoefficientControls
    {
        /// <summary>
        /// The control that the window puts on its tab; it holds the grid of the rows.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl { Orientation = GroupControlOrientation.Vertical };

        protected DialogEvents DialogEvents { get; }

        protected WormAccuracyTabBase(DialogEvents dialogEvents)
        {
            DialogEvents = dialogEvents;

            // The rows hold one value each, so the pinion and wheel column titles are not shown.
            HeaderLabelsVisible = false;
            Parent.Children.Add(CoeffGrid);

            OnInputChanged += (sender, args) => DialogEvents.TriggerInputChanged(sender, args);
        }

        /// <summary>
        /// Adds a row for the parameter and returns its input control; a read-only row shows the
        /// computed value only.
        /// </summary>
        protected NumericInputControl AddNumeric(Constants.ParameterNameInfo info, bool isReadonly = false)
        {
            return AddSingleParameter(info, isReadonly);
        }

        /// <summary>
        /// When saving, the control's value (or its lock) goes into the input parameter; otherwise
        /// the control shows the user's value or, while locked, the computed one, marked when it
        /// is not taken from the standard.
        /// </summary>
        protected void UpdateData(NumericInputControl control, DoubleDefaultUnitParameter parameter, WormAccuracyParameter result, bool isSaved)
        {
            if (isSaved)
            {
                control.UpdateData(parameter, true);
            }
            else
            {
                Set(control, parameter, result);
            }
        }

        /// <summary>
        /// Loads the tab from the handler's input and results, or saves it into the input when the
        /// handler is saving.
        /// </summary>
        public abstract void UpdateData(WormDialogHandler handler);

        /// <summary>
        /// Title of the tab.
        /// </summary>
        public abstract string GetName();
    }
}
