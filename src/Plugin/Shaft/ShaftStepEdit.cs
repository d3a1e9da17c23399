/*
 * Wraps a ShaftStepDialog in its own group control and passes data updates and recalculation from
 * the shaft dialog handler straight to it.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftStepEdit
    {
        internal GroupControl Parent { get; private set; }
        internal ShaftStepDialog StepDimensions { get; }
        internal DialogEvents DialogEvents;
        
        public ShaftStepEdit(DialogEvents dialogEvents)
        {
            DialogEvents = dialogEvents;
            Parent = new GroupControl();
            // The nested dialog gets the same DialogEvents, so its controls report changes to the
            // same handler.
            StepDimensions = new ShaftStepDialog(DialogEvents);
            Parent.Add(StepDimensions.Parent);
        }

        internal void UpdateData(ShaftDialogHandler handler)
        {
            StepDimensions.UpdateData(handler);
        }

        internal void Recalculate(ShaftDialogHandler handler)
        {
            StepDimensions.Recalculate(handler);
        }
    }
}
