/*
 * Parallel-key strength dialog subclass; its constructor only passes dialogEvents to the base.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    class Niemann4ParallelKeyStrengthDialog : KeyJointParallelKeyStrengthDialog
    {
        public Niemann4ParallelKeyStrengthDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {

        }
    }
}
