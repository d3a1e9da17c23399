/*
 * Provides a base for calculation tabs, each owning one GroupControl that helper methods fill with
 * numeric inputs. Editable inputs allow variables, show up/down buttons and are subscribed to
 * change events. Read-only inputs are disabled, carry an optional unit and are not subscribed.
 * Subclasses supply the tab name.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using TFlex.Dialogs;
    using TFlex.Gears.GeneralUtils;
    using TFlex.Model.Units;

    internal abstract class RollingBearingPerformanceCalculationTab
    {
        protected RollingBearingPerformanceCalculationTab()
        {
        }

        internal GroupControl Parent { get; } = new GroupControl();

        /// <summary>
        /// Static, so each icon is loaded once for the type and shared by every tab instance.
        /// </summary>
        protected static readonly Icon IconActual = Utils.LoadIcon("Status_ok");
        protected static readonly Icon IconNotActual = Utils.LoadIcon("Refresh");

        public abstract string GetName();

        protected NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
        {
            var numeric = new NumericInputControl()
            {
                Label = label,
                AllowVariable = true,
                HasUpDown = true
            };

            dialogEvents.SubscribeToChanges(numeric, false);

            return Parent.Add(numeric);
        }

        /// <summary>
        /// Leaving unit at its null default keeps the control's Unit null.
        /// </summary>
        protected NumericInputControl AddReadonlyNumeric(string label, Unit unit = null)
        {
            var numeric = new NumericInputControl
            {
                IsEnabled = false,
                Label = label,
                Unit = unit,
            };

            return Parent.Add(numeric);
        }
    }
}
