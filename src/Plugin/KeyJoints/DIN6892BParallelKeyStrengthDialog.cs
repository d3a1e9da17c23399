/*
 * Parallel-key strength dialog subclass; its constructor hands dialogEvents to the base unchanged.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    class DIN6892BParallelKeyStrengthDialog : KeyJointParallelKeyStrengthDialog
    {
        public DIN6892BParallelKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {

        }
    }
}
